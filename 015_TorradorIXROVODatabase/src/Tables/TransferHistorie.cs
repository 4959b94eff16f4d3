
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Transfer of an imported case (FallNr is the case's CaseIDImport); the key is configured in OnModelCreating.
/// </summary>
public class TransferHistorie
{
    public int FallNr { get; set; }

    public int lfdNr { get; set; }

    public DateTime TransferZeit { get; set; }

    public string Maske { get; set; }

    public string ZielIK { get; set; }

    public virtual tEvraraCase tEvraraCase { get; set; }
}
