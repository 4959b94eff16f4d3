/*
 * Adds entries to the complaint change log without repeating one. A private method first looks for
 * an existing row with the same complaint, user, description and entry type, and inserts a new row
 * only if none is found. Two public wrappers call it, one with the system entry type and one with
 * the user entry type.
 */
using Microsoft.EntityFrameworkCore;

using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Helper
{
    public static class ComplaintLogger
    {
        #region Logging

        private async static Task Log(this IXROVOAppDbContext database, int currentUserId, int complaintId, string description, LogEntryTypeEnum logEntryType)
        {
            await using var db = new IXROVOAppDbContext();
            db.InstanceConnectionString = database.InstanceConnectionString;

            // The entry date is not part of the match. A description logged yesterday therefore
            // blocks the same description today for that complaint, user and entry type.
            var log = await db.tEvraraComplaintChangeLog.FirstOrDefaultAsync(_ => _.ComplaintID == complaintId && _.UserID == currentUserId && _.Description == description && _.LogEntryType == (int)logEntryType);

            if (log == null)
            {
                await db.tEvraraComplaintChangeLog.AddAsync(new tEvraraComplaintChangeLog()
                {
                    ComplaintID = complaintId,
                    UserID = currentUserId,
                    Description = description,
                    LogEntryDate = DateTime.Now,
                    LogEntryType = (int)logEntryType,
                });

                // Saves only when a row was added, so a duplicate call makes no database write.
                await db.SaveChangesAsync();
            }
        }

        public static Task LogSystemEntry(this IXROVOAppDbContext database, int currentUserId, int complaintId, string description) => database.Log(currentUserId, complaintId, description, LogEntryTypeEnum.SystemLogEntry);

        public static Task LogUserEntry(this IXROVOAppDbContext database, int currentUserId, int complaintId, string description) => database.Log(currentUserId, complaintId, description, LogEntryTypeEnum.UserLogEntry);

        #endregion
    }
}
