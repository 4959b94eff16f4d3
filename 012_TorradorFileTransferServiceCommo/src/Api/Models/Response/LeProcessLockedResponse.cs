using System;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

/// <summary>
/// Both values are nullable. A null state means no lock state was set.
/// </summary>
public class LeProcessLockedResponse: BaseResponse{
    /// <summary>The process locked state of the Vorgang with id processId in the DB</summary>
    public ProcessLockedState? ProcessLockedState { get; set; }
    
    /// <summary>The DateTime when processId was set to state = locked</summary>
    public DateTime? LockedByDate { get; set; }
}
