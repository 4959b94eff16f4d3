using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// The state of the LE process controller (one row): whether the background state check runs,
/// when it last ran, the wait between checks and when it tries again after a pause.
/// </summary>
public class tEvraraLEProcessController
{
    [Key]
    public int Id { get; set; }

    public bool BackgroundActive { get; set; }

    public DateTime? LastTryProcessState { get; set; }

    public int WaiterTimeSeconds { get; set; }

    public DateTime NextProcessControllerTryTime { get; set; }

    public int TryRestartAfterHours { get; set; }
}
