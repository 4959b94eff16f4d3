using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// A queued update of an LE process (tEvraraLEProcess.DataGuid), e.g. a state check, with the time
/// of its next try and its last state.
/// </summary>
public class tEvraraLEProcessUpdateQueue
{
    [Key]
    public int Id { get; set; }

    public string UpdateType { get; set; } = string.Empty;

    public DateTime NextTryDate { get; set; }

    public string? DataGuid { get; set; }

    public DateTime Created { get; set; }

    public bool IsActive { get; set; }

    public string? State { get; set; }
}

/// <summary>
/// The kinds of queued process updates (tEvraraLEProcessUpdateQueue.UpdateType, by name).
/// </summary>
public enum ProcessUpdateType
{
    CheckState
}
