/*
 * Describes one uploaded document: its id, path, description and storage location, LePortalStatus,
 * nullable database id, Vorgangstyp, the users who attached and updated it, and its size as a
 * string in DataSizeKb.
 */
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeUploadedFile : BaseResponse{
    public string DocumentId { get; set; }
    public string DocumentPath { get; set; }
    public string DocumentDescription { get; set; }
    public string FileLocation { get; set; }
    public string LePortalStatus { get; set; }
    public int? DatabaseId { get; set; }
    public string VorgangsTyp { get; set; }
    public string AttachedByUserName { get; set; }
    public string UpdatedByUserName { get; set; }
    public string DataSizeKb { get; set; }
}
