/*
 * Examiner with a short code, title and names; tEvraraComplaint.ExaminerID links here through its
 * Examiner navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraExaminer
{
    [Key]
    public int ExaminerID { get; set; }

    public string Short { get; set; }

    public string Title { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }
}
