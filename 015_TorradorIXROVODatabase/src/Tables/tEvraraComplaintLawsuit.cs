/*
 * Court proceedings referenced by tEvraraComplaint.LawsuitID. They hold a file number and a date
 * for each of the RA, SG, LSG and BSG stages as the properties name them, plus the discussion
 * meeting and judgment dates. Optional links point to the meeting's result and to a law firm.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintLawsuit
{
    [Key]
    public int LawsuitID { get; set; }

    public string FileNumberRA { get; set; }

    public string FileNumberSG { get; set; }

    public string FileNumberLSG { get; set; }

    public string FileNumberBSG { get; set; }

    public DateTime? RaDate { get; set; }

    public DateTime? SGDate { get; set; }

    public DateTime? LSGDate { get; set; }

    public DateTime? BSGDate { get; set; }

    public DateTime? DiscussionMeetingDate { get; set; }

    public DateTime? JudgmentDate { get; set; }

    /// <summary>
    /// Nullable, so a lawsuit can be stored before a meeting result or law firm is recorded.
    /// </summary>
    [ForeignKey(nameof(DiscussionMeetingResult))]
    public int? DiscussionMeetingResultID { get; set; }

    public virtual tEvraraComplaintDiscussionMeetingResult DiscussionMeetingResult { get; set; }

    [ForeignKey(nameof(LawFirm))]
    public int? LawFirmID { get; set; }

    public virtual tEvraraLawFirm LawFirm { get; set; }
}
