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

        /// <summary>
        /// The names the message list reads (FileController): a message to send now stays in
        /// that state once it has been sent.
        /// </summary>
        Sent = SendNow,

        Scheduled = SendLater,

        ExchangeDirectoryError = ErrorWriteExchangeFolder,

        WebserviceError = ErrorWriteToRZVWbservice,

        Sending = Pending,
    }
}
