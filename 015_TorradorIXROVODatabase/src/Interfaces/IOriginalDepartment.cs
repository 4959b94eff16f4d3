/*
 * Contract for one department stay within a case, with a nullable sequence number, optional entry
 * and separation dates, and its own stay length and leave days.
 */
using System;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IOriginalDepartment
    {
        int? SeqNum { get; set; }

        DateTime? EntryDate { get; set; }

        DateTime? SepDate { get; set; }

        string DeptCode { get; set; }

        int? LOS { get; set; }

        int? LeaveDays { get; set; }
    }
}
