namespace Torrador.IXROVO.Database.Models
{
    /// <summary>
    /// State of a INKA.
    /// </summary>
    public enum INKAMsgState
    {
        /// <summary>
        /// Same numbers and names as the first five MBEGMsgState members.
        /// </summary>
        SendNow = 10,

        SendLater = 20,

        ErrorWriteExchangeFolder = 30,

        ErrorWriteToRZVWbservice = 40,

        Pending = 50,
    }
}
