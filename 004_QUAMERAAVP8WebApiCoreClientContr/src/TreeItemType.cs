namespace QUAMERA.AVP8.WebApiCore.Client.Contracts
{
    // Kind of a node in the archive tree (TreeItem.ItemType); sent as its number.
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.2.1.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum TreeItemType
    {
        VTREE = 0,
        PATIENT = 1,
        OBJEKT = 2,
        NDOK = 3,
    }
}
