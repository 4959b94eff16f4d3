/*
 * Builds the LE contact-person response from either of two source types: an
 * AnsprechpartnerResponse model or a tEvraraLeContactPerson table row. Both Map overloads copy the
 * same seven fields by name and return null for null input, so callers must check the result
 * before using it.
 */
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeAnsprechpartnerResponse : BaseResponse
{
    public string Email { get; set; }
    public string Fax { get; set; }
    public string Name { get; set; }
    public string Id { get; set; }
    public string MandantOrganisationId { get; set; }
    public string Telefon { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string VorgangsId { get; set; }

    /// <summary>
    /// The overload is chosen by the argument's static type. A bare null literal would be ambiguous
    /// between the two overloads, so callers must pass a typed value.
    /// </summary>
    public static LeAnsprechpartnerResponse Map(AnsprechpartnerResponse? ansprechpartnerResponse)
    {
        if (ansprechpartnerResponse is null)
        {
            return null;
        }

        return new LeAnsprechpartnerResponse
        {
            Email = ansprechpartnerResponse.Email,
            Fax = ansprechpartnerResponse.Fax,
            Name = ansprechpartnerResponse.Name,
            MandantOrganisationId = ansprechpartnerResponse.MandantOrganisationId,
            Telefon = ansprechpartnerResponse.Telefon,
            TeilnehmerOrganisationId = ansprechpartnerResponse.TeilnehmerOrganisationId,
            VorgangsId = ansprechpartnerResponse.VorgangsId
        };
    }

    /// <summary>
    /// Same field mapping as the overload above, but reading from the database row. When fields
    /// change, both overloads need the same edit.
    /// </summary>
    public static LeAnsprechpartnerResponse Map(tEvraraLeContactPerson? ansprechpartnerResponse)
    {
        if (ansprechpartnerResponse is null)
        {
            return null;
        }

        return new LeAnsprechpartnerResponse
        {
            Email = ansprechpartnerResponse.Email,
            Fax = ansprechpartnerResponse.Fax,
            Name = ansprechpartnerResponse.Name,
            MandantOrganisationId = ansprechpartnerResponse.MandantOrganisationId,
            Telefon = ansprechpartnerResponse.Telefon,
            TeilnehmerOrganisationId = ansprechpartnerResponse.TeilnehmerOrganisationId,
            VorgangsId = ansprechpartnerResponse.VorgangsId
        };
    }
}
