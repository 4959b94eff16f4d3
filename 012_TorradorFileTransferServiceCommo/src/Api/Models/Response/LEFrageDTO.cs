/*
 * Carries one question record as string properties in an API response. Two static mappers build it
 * from either a sequence of service question DTOs or a single database table row. The sequence
 * mapper is lazy, while the row mapper builds one instance at once.
 */
using System.Collections.Generic;
using Torrador.IXROVO.Database.Tables;


namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeFrageDTO : BaseResponse
{
    public string Id { get; set; }

    public string Antwort { get; set; }

    public string Ergebnis { get; set; }

    public string Erlaeuterung { get; set; }

    public string FrageStellung { get; set; }

    public string FrageText { get; set; }

    public string Herkunft { get; set; }

    public string MandantOrganisationId { get; set; }

    public string TeilnehmerOrganisationId { get; set; }

    public string VorgangsId { get; set; }

    /// <summary>
    /// As an iterator, this runs only when enumerated, so each source element is read and copied
    /// then. A null input yields an empty sequence instead of throwing.
    /// </summary>
    public static IEnumerable<LeFrageDTO> Map(IEnumerable<Torrador.CaldaVex.Elveria.Models.FrageDto> fragen) {
        if (fragen == null) {
            yield break;
        }
        foreach (var d in fragen) {
            yield return new LeFrageDTO {
                Id = d.Id,
                Antwort = d.Antwort,
                Ergebnis = d.Ergebnis,
                Erlaeuterung = d.Erlaeuterung,
                FrageStellung = d.FrageStellung,
                FrageText = d.FrageText,
                Herkunft = d.Herkunft,
                MandantOrganisationId = d.MandantOrganisationId,
                TeilnehmerOrganisationId = d.TeilnehmerOrganisationId,
                VorgangsId = d.VorgangsId,
            };
        }
    }

    /// <summary>
    /// Unlike the sequence overload, this does not set Id, so it stays null. A null row throws
    /// NullReferenceException at the first property read.
    /// </summary>
    public static LeFrageDTO Map(tEvraraLeQuestion frage) {
        return new LeFrageDTO() {
            Antwort = frage.Antwort,
            Ergebnis = frage.Ergebnis,
            Erlaeuterung = frage.Erlaeuterung,
            FrageStellung = frage.FrageStellung,
            FrageText = frage.FrageText,
            Herkunft = frage.Herkunft,
            MandantOrganisationId = frage.MandantOrganisationId,
            TeilnehmerOrganisationId = frage.TeilnehmerOrganisationId,
            VorgangsId = frage.VorgangsId,
        };
    }
}
