namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeProcessState : BaseResponse{
    public ProcessState? ProcessState { get; set; }
    public string ProcessId { get; set; }
    public string Editor { get; set; }
    public CaseProcessState? CaseProcessState { get; set; }
}
