/*
 * Copies between tEvraraLeLocation rows and LeLokationDTO objects in both directions. Each Map
 * overwrites its target in place and returns that target. The row's ObjectId pairs with the DTO's
 * Id, and the same twelve fields go each way, so a round trip restores them.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeLocationExtensions
{
    /// <summary>
    /// There is no null check; a null dto throws a NullReferenceException at the first read.
    /// </summary>
    public static tEvraraLeLocation Map(this tEvraraLeLocation leLocation, LeLokationDTO dto)
    {
        leLocation.MandantOrganisationId = dto.MandantOrganisationId;
        leLocation.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
        leLocation.VorgangsId = dto.VorgangsId;
        leLocation.ObjectId = dto.Id;
        leLocation.AttributeValue = dto.AttributeValue;
        leLocation.Hausnummer = dto.Hausnummer;
        leLocation.Name = dto.Name;
        leLocation.Land = dto.Land;
        leLocation.Ort = dto.Ort;
        leLocation.Plz = dto.Plz;
        leLocation.Strasse = dto.Strasse;
        leLocation.Type = dto.Type;

        return leLocation;
    }

    /// <summary>
    /// Extends the DTO rather than the row, so both overloads share the name Map without clashing.
    /// It fills an existing DTO instead of creating a new one.
    /// </summary>
    public static LeLokationDTO Map(this LeLokationDTO leLocation, tEvraraLeLocation tmdk)
    {
        leLocation.MandantOrganisationId = tmdk.MandantOrganisationId;
        leLocation.TeilnehmerOrganisationId = tmdk.TeilnehmerOrganisationId;
        leLocation.VorgangsId = tmdk.VorgangsId;
        leLocation.Id = tmdk.ObjectId;
        leLocation.AttributeValue = tmdk.AttributeValue;
        leLocation.Hausnummer = tmdk.Hausnummer;
        leLocation.Name = tmdk.Name;
        leLocation.Land = tmdk.Land;
        leLocation.Ort = tmdk.Ort;
        leLocation.Plz = tmdk.Plz;
        leLocation.Strasse = tmdk.Strasse;
        leLocation.Type = tmdk.Type;

        return leLocation;
    }
}
