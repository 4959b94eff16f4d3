/*
 * Converts locations in both directions between LokationDTO and the response type LeLokationDTO.
 * The instance Map builds a LokationDTO from this object. The static Map turns a LokationDTO
 * sequence into response items. Both copy the same thirteen fields one to one.
 */
using System;
using System.Collections.Generic;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeLokationDTO{
    public string AttributeValue { get; set; }
    public string Hausnummer { get; set; }
    public string Id { get; set; }
    public bool? Korrespondenz { get; set; }
    public string Land { get; set; }
    public string MandantOrganisationId { get; set; }
    public string Name { get; set; }
    public string Ort { get; set; }
    public string Plz { get; set; }
    public string Strasse { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string Type { get; set; }
    public string VorgangsId { get; set; }

    /// <summary>
    /// Adding a field to this class needs a matching line here and in the static Map, or the value
    /// is lost in one direction.
    /// </summary>
    public LokationDTO Map()
    {
        return new LokationDTO
        {
            Id = Id,
            AttributeValue = AttributeValue,
            Hausnummer = Hausnummer,
            MandantOrganisationId = MandantOrganisationId,
            TeilnehmerOrganisationId = TeilnehmerOrganisationId,
            VorgangsId = VorgangsId,
            Korrespondenz = Korrespondenz,
            Name = Name,
            Land = Land,
            Ort = Ort,
            Plz = Plz,
            Strasse = Strasse,
            Type = Type
        };
    }

    /// <summary>
    /// Lazy iterator: a null list yields an empty sequence, and the source is read only when the
    /// result is enumerated, anew each time.
    /// </summary>
    public static IEnumerable<LeLokationDTO> Map(IEnumerable<LokationDTO> lkdListe)
    {
        if (lkdListe == null) yield break;

        foreach (var d in lkdListe)
            yield return new LeLokationDTO
            {
                Id = d.Id,
                AttributeValue = d.AttributeValue,
                Hausnummer = d.Hausnummer,
                MandantOrganisationId = d.MandantOrganisationId,
                TeilnehmerOrganisationId = d.TeilnehmerOrganisationId,
                VorgangsId = d.VorgangsId,
                Korrespondenz = d.Korrespondenz,
                Name = d.Name,
                Land = d.Land,
                Ort = d.Ort,
                Plz = d.Plz,
                Strasse = d.Strasse,
                Type = d.Type
            };
    }
}
