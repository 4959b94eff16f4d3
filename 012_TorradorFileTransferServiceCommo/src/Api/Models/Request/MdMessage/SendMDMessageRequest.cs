namespace Torrador.FileTransfer.Service.Common.Api.Models.Request.MdMessage;

/// <summary>
/// A request to send an MD message (MBEG or INKA): the message type, the folder, the editing
/// user and the message's values by name (e.g. TXT, CaseIDHospital, ComplaintID, IkHospital,
/// HealthInsuranceId; NachrNr for INKA).
/// </summary>
public class SendMDMessageRequest
{
    public string MessageType { get; set; }

    public string? Folder { get; set; }

    public int BearbeiterID { get; set; }

    public Dictionary<string, string> Data { get; set; } = new();
}
