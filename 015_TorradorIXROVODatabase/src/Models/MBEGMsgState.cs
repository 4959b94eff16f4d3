/*
 * Message states are numbered in steps of ten from 10 to 70, so the default value 0 has no name.
 */
namespace Torrador.IXROVO.Database.Models
{
    /// <summary>
    /// State of a MBEG.
    /// </summary>
    public enum MBEGMsgState
    {
        SendNow = 10,

        SendLater = 20,

        ErrorWriteExchangeFolder = 30,

        ErrorWriteToRZVWbservice = 40,

        Pending = 50,

        Sended = 60,

        Imported = 70,
    }
}
