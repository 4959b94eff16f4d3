/*
 * Stores a named report layout keyed by ReportId. A new instance starts as non-system and
 * inactive, with ReportType 0, until these are set otherwise.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraReportLayout
    {
        [Key]
        public int ReportId { get; set; }

        [MaxLength(50)]
        public string DisplayName { get; set; }

        public string LayoutData { get; set; }

        public bool IsSystem { get; set; } = false;

        public bool IsActive { get; set; } = false;

        public int ReportType { get; set; } = 0;

    }
}
