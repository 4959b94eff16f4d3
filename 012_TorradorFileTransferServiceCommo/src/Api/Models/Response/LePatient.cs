/*
 * Holds patient fields such as Kvnr, names, Plz and Ort, the birth date, the Kh case and IK
 * fields, the stay period, the department, the Kasse and the Aktenzeichen.
 */
using System;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LePatient : BaseResponse{
    public string Kvnr { get; set; }
    public string Titel { get; set; }
    public string Name { get; set; }
    public string Vorname { get; set; }
    public string Plz { get; set; }
    public string Ort { get; set; }
    /// <summary>
    /// Dates here are DateTimeOffset?, so they keep their offset, while LeProcessResponse uses
    /// DateTime? for the same kinds of values.
    /// </summary>
    public DateTimeOffset? Geburtsdatum { get; set; }
    public string KhFallNr { get; set; }
    public string KhIkNr { get; set; }
    public string KhStandortnummer { get; set; }
    public string KhIkzAbrechnungsfall { get; set; }
    public DateTimeOffset? AufenthaltVon { get; set; }
    public DateTimeOffset? AufenthaltBis { get; set; }
    public string Arztnummer { get; set; }
    public string EntlassendeFachabteilungKey { get; set; }
    public string EntlassendeFachabteilungName { get; set; }
    public string KasseIkNummer { get; set; }
    public string KasseName { get; set; }
    public string Aktenzeichen { get; set; }
}
