/*
 * Complaint history row; only its HistoryID key is mapped in this class.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintHistory
{
    [Key]
    public int HistoryID { get; set; }
}
