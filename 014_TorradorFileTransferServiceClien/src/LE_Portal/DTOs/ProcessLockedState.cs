namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.5.2.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum ProcessLockedState
    {
        NoLock = 0,
        InvalidDatabaseConnection = 1,
        NoLeProcessExists = 2,
        LockedByDate = 3,
        DeadlineExceeded = 4,
        Finshed = 5,
        Deleted = 6,
        Error = 7
    }
}
