using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.CustomQueryResults;

/// <summary>
/// Original Department result.
/// </summary>
public class Original301DepartmentResult : IOriginalDepartment
{
    /// <inheritdoc/>
    public int? SeqNum { get; set; }

    /// <inheritdoc/>
    public DateTime? EntryDate { get; set; }

    /// <inheritdoc/>
    public DateTime? SepDate { get; set; }

    /// <inheritdoc/>
    public string? DeptCode { get; set; }

    /// <inheritdoc/>
    public int? LOS { get; set; }

    /// <inheritdoc/>
    public int? LeaveDays { get; set; }
}
