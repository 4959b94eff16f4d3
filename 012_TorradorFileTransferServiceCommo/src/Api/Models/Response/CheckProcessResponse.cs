using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

/// <summary>
/// The answer of the Worker's process state check: the state and the document that goes with it.
/// </summary>
public class CheckProcessResponse
{
    public ProcessStateResult ProcessState { get; set; }

    public CaseDocument Document { get; set; }
}

public class ProcessStateResult
{
    public CaseProcessState CaseProcessState { get; set; }

    public int Abrechnungsart { get; set; }

    public bool ShareRemarkWithHospital { get; set; }

    public string HospitalRemark { get; set; }
}

public class CaseDocument
{
    public string Name { get; set; }

    public string Id { get; set; }

    public int? Recipient { get; set; }

    public tEvraraLEDocumentData.Attach Attached { get; set; }
}
