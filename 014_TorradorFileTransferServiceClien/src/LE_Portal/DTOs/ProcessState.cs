namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum ProcessState
    {
        ERSTELLT = 0,
        CHECKOUT = 1,
        ABGESCHLOSSEN = 2,
        INBEARBEITUNG = 3,
        OFFEN = 4,
        GELOESCHT = 5,
        NotExists = 6,
        InvalidEditState = 7,
        Error = 8
    }
}
