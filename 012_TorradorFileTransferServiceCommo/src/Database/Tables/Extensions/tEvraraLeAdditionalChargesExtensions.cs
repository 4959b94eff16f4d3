/*
 * Copies the DTO's organisation, key, process id and text onto an additional-charges row, stores
 * the DTO's Id as ObjectId, and returns the same row.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeAdditionalChargesExtensions
{
    public static tEvraraLeAdditionalCharges Map(this tEvraraLeAdditionalCharges additionalCharges, LeZeDTO dto)
    {
            
        additionalCharges.MandantOrganisationId = dto.MandantOrganisationId;
        additionalCharges.ZeKey = dto.ZeKey;
        additionalCharges.VorgangsId = dto.VorgangsId;
        additionalCharges.ZeText = dto.ZeText;
        additionalCharges.ObjectId = dto.Id;
            
        return additionalCharges;
    }
}
