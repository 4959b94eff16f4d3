/*
 * Settable result row for one department stay that implements IOriginalDepartment; DeptCodeIntern
 * is an extra nullable field outside that interface.
 */
using System;

namespace Torrador.IXROVO.Database.CustomQueryResults
{
    public class OriginalP21DepartmentResult : Interfaces.IOriginalDepartment
    {
        public int? SeqNum { get; set; }

        public DateTime? EntryDate { get; set; }

        public DateTime? SepDate { get; set; }

        public string DeptCode { get; set; }

        public string? DeptCodeIntern { get; set; }

        public int? LOS { get; set; }

        public int? LeaveDays { get; set; }
    }
}
