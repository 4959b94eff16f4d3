/*
 * Named meeting result; tEvraraComplaintLawsuit.DiscussionMeetingResultID refers here through its
 * DiscussionMeetingResult navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintDiscussionMeetingResult
{
    [Key]
    public int DiscussionMeetingResultID { get; set; }

    public string Name { get; set; }
}
