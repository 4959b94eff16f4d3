/*
 * Copies a contact-person response onto a contact-person row, stores the response's Id as
 * ObjectId, and returns the row.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeContactPersonExtensions
{
    public static tEvraraLeContactPerson? Map(this tEvraraLeContactPerson? leContactPerson, LeAnsprechpartnerResponse? dto)
    {
        // A null response returns null rather than the row passed in, so callers get null whenever
        // there is nothing to map.
        if(dto == null)
        {
            return null;
        }
        leContactPerson.MandantOrganisationId = dto.MandantOrganisationId;
        leContactPerson.Name = dto.Name;
        leContactPerson.VorgangsId = dto.VorgangsId;
        leContactPerson.Email = dto.Email;
        leContactPerson.Fax = dto.Fax;
        leContactPerson.Telefon = dto.Telefon;
        leContactPerson.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
        leContactPerson.ObjectId = dto.Id;

        return leContactPerson;
    }
}
