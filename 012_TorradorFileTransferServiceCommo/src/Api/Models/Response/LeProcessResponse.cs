/*
 * Holds the data of one process: identifiers such as Id and VorgangsId, Kh, Kasse and Mandant
 * fields, patient fields, stay and deadline dates, status and type texts, the editor, the document
 * list and variable key-value data. Every property is a reference type or a nullable value, so a
 * fresh instance holds only nulls. Map takes a ProcessResponse and returns such a fresh instance.
 */
using System;
using System.Collections.Generic;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeProcessResponse
{
    public DateTime? AbschlussAm { get; set; }
    public string Aktenzeichen { get; set; }
    public string Arztnummer { get; set; }
    public DateTime? AufenthaltBis { get; set; }
    public DateTime? AufenthaltVon { get; set; }
    public string AufnahmeNr { get; set; }
    public string Auftragsnummer { get; set; }
    /// <summary>
    /// Bearbeiter, DocumentList and VariableDaten hold other response DTO types; the lists start as
    /// null, not empty.
    /// </summary>
    public LeUserMetaDataDTO Bearbeiter { get; set; }
    public string BearbeitungsStatus { get; set; }
    public string Bereich { get; set; }
    public string Betreff { get; set; }
    public DateTime? Createdat { get; set; }
    public IList<LeFileDTO> DocumentList { get; set; }
    public string EntlassendeFachabteilungKey { get; set; }
    public string EntlassendeFachabteilungName { get; set; }
    public DateTime? ExportiertAm { get; set; }
    public string ExterneVorgangsNummer { get; set; }
    public string FreiText { get; set; }
    /// <summary>
    /// FristStatus is a nullable value type, so null keeps an unset status apart from any defined
    /// one.
    /// </summary>
    public LeProcessResponseFristStatus? FristStatus { get; set; }
    public DateTime? Geburtsdatum { get; set; }
    public DateTime? GesperrtAm { get; set; }
    public string HauptAttributWert { get; set; }
    public string Id { get; set; }
    public string KasseIkNummer { get; set; }
    public string KasseName { get; set; }
    public string KasseVorgangsNummer { get; set; }
    public string KhFallNr { get; set; }
    public string KhIkNummer { get; set; }
    public string KhIkzAbrechnungsfall { get; set; }
    public string KhStandortnummer { get; set; }
    public string Kvnr { get; set; }
    public string LeIkNummer { get; set; }
    public string LeOrganisationsId { get; set; }
    public string MandantIk { get; set; }
    public string MandantName { get; set; }
    public string Name { get; set; }
    public string OrganisationId { get; set; }
    public string OrganisationName { get; set; }
    public string Ort { get; set; }
    public string Plz { get; set; }
    public string ProzessKzn { get; set; }
    public string Titel { get; set; }
    public DateTime? Updatedat { get; set; }
    public string Ursprung { get; set; }
    /// <summary>
    /// VariableDaten uses LeKeyValueDTO, whose Map turns each entry into a KeyValueDTO.
    /// </summary>
    public IList<LeKeyValueDTO> VariableDaten { get; set; }
    public string VorgangsArt { get; set; }
    public string VorgangsArtTyp { get; set; }
    public DateTime? VorgangsFristEnde { get; set; }
    public string VorgangsId { get; set; }
    public string VorgangsStatus { get; set; }
    public string VorgangsText { get; set; }
    public string VorgangsTyp { get; set; }
    public string VorgangsUrsprung { get; set; }
    public string Vorname { get; set; }
    public DateTime? WiedervorlageBis { get; set; }
    public DateTime? WiedervorlageVon { get; set; }

    /// <summary>
    /// The initializer is empty and response is not read, so a null argument gives the same result
    /// as any other: an instance with every property null.
    /// </summary>
    public static LeProcessResponse Map(ProcessResponse response)
    {
        return new LeProcessResponse
        {
            
        };
    }
}
