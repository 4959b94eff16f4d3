using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

/// <summary>
/// Reports upload results as a nullable Success flag and a list of uploaded files that starts
/// empty.
/// </summary>
public class LeUploadFileResponse{
    public bool? Success { get; set; }
    public IList<LeUploadedFile> UpdatedFiles { get; set; } =new List<LeUploadedFile>();
}
