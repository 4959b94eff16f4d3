/*
 * Reasons a process may be locked. NoLock is 0, so a default value means unlocked.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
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
