namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

/// <summary>
/// The hospital's handling state of an LE process (tEvraraLEProcess.BearbeitungsStatus, by name).
/// The order counts: the Worker's state check takes ranges of it.
/// </summary>
public enum CaseProcessState
{
    Empty = 0,
    AHMD_INCOMPLETE,
    AHMD_COMPLETE,
    KH_COMPLETED,
    LE_CANCELED,
    LE_CANCELED_BY_HOSPITAL,
    LE_CANCELED_BY_HOSPITAL_WITH_RETURN_BILL,
    LE_TICKET
}
