using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Lookup row keyed by PostProcessShortReasonID; no other column is mapped here.
/// </summary>
public class tEvraraPostProcessShortReason
{
    [Key]
    public int PostProcessShortReasonID { get; set; }
}
