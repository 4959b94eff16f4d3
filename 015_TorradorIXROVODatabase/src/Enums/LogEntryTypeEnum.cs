/*
 * Log entry kinds are numbered from 1, so the default value 0 has no name.
 */
namespace Torrador.IXROVO.Database.Enums
{
    public enum LogEntryTypeEnum
    {
        SystemLogEntry = 1,
        UserLogEntry = 2
    }
}
