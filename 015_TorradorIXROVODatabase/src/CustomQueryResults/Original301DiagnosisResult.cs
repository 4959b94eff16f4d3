namespace Torrador.IXROVO.Database.CustomQueryResults;

/// <summary>
/// Original Diag result.
/// </summary>
public class Original301DiagnosisResult
{
    /// <summary>
    /// Gets or sets Patient nummer.
    /// </summary>
    public int CaseIDImport { get; set; }

    /// <summary>
    /// Gets or sets SeqNum.
    /// </summary>
    public int SeqNum { get; set; }

    /// <summary>
    /// Gets or sets Diag code.
    /// </summary>
    public string? Code { get; set; }

    /// <summary>
    /// Gets or sets diagnoses type.
    /// </summary>
    public string? DiagType { get; set; }

    /// <summary>
    /// Gets or sets loc.
    /// </summary>
    public string? Loc { get; set; }

    /// <summary>
    /// Gets or sets addition.
    /// </summary>
    public string? Addition { get; set; }

    /// <summary>
    /// Gets or sets department code.
    /// </summary>
    public string? DeptCode { get; set; }

    /// <summary>
    /// Set per diagnosis; unlike IsActive it is not nullable, so unset rows read false.
    /// </summary>
    public bool IsGrouperRelevant { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether it is an active diagnose.
    /// </summary>
    public bool? IsActive { get; set; } // UBaDiaAction

    /// <summary>
    /// Gets or sets a value indicating whether it is a marked as main diagnosis.
    /// </summary>
    public bool IsHd { get; set; } // UBaDiaKey
}
