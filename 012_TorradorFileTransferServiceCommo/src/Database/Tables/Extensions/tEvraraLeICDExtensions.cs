/*
 * Copies an ICD DTO's organisation, key, process id and text onto the row, keeps the DTO's Id as
 * ObjectId, and returns the same row.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeICDExtensions
{
    public static tEvraraLeICD Map(this tEvraraLeICD leICD, LeIcdDTO dto)
    {
        leICD.MandantOrganisationId = dto.MandantOrganisationId;
        leICD.IcdKey = dto.IcdKey;
        leICD.VorgangsId = dto.VorgangsId;
        leICD.IcdText = dto.IcdText;
        leICD.ObjectId = dto.Id;
        return leICD;
    }
}
