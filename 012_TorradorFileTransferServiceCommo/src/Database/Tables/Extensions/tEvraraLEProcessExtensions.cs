/*
 * Copies a portal process response onto a tEvraraLEProcess row and finds the complaint ids whose
 * hospital case id points at that process. Map overwrites the row's fields in place and returns
 * the same instance, so it works for both new and loaded rows. GetComplaintsByCaseIdHospital is a
 * lazy iterator. It reads the case id, complaint id and hospital case id of every tEvraraCase row,
 * groups them in memory by hospital case id and complaint id, and yields the complaint of each
 * group whose hospital case id matches the process's KhFallNr.
 */
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLEProcessExtensions
{
    public static tEvraraLEProcess Map(this tEvraraLEProcess process, ProcessResponse dto, string systemVersion)
    {
        // Only dto is checked; a null process fails with a NullReferenceException at the first
        // assignment.
        ArgumentNullException.ThrowIfNull(dto);

        process.AbschlussAm = dto.AbschlussAm;
        process.Aktenzeichen = dto.Aktenzeichen;
        process.Arztnummer = dto.Arztnummer;
        process.AufenthaltBis = dto.AufenthaltBis;
        process.AufenthaltVon = dto.AufenthaltVon;
        process.AufnahmenNr = dto.AufnahmenNr;
        process.Auftragsnummer = dto.Auftragsnummer;
        // Only the editor's name is stored, and a missing editor becomes an empty string, not
        // null.
        process.Bearbeiter = dto.Bearbeiter != null ? dto.Bearbeiter.Name : string.Empty;
        process.BearbeitungsStatus = dto.BearbeitungsStatus;
        process.Bereich = dto.Bereich;
        process.Betreff = dto.Betreff;
        // A missing creation time falls back to the local current time from DateTime.Now, not UTC;
        // Updatedate below does the same.
        process.Createdate = dto.Createdat ?? DateTime.Now;
        process.ExportiertAm = dto.ExportiertAm;
        process.ExterneVorgangsNummer = dto.ExterneVorgangsNummer;
        // The enum member's name is stored as text. A numeric value that the enum does not define
        // makes Enum.GetName return null.
        process.FristStatus = dto.FristStatus.HasValue
            ? Enum.GetName(typeof(ProcessResponseFristStatus), dto.FristStatus)
            : string.Empty;
        process.Birthday = dto.Geburtsdatum;
        process.GesperrtAm = dto.GesperrtAm;
        process.KasseIkNummer = dto.KasseIkNummer;
        process.KasseVorgangsNummer = dto.KasseVorgangsNummer;
        // A null case number is stored as the literal "<empty>", so GetComplaintsByCaseIdHospital
        // only matches it against a hospital case id of "<empty>G".
        process.KhFallNr = dto.KhFallNr ?? "<empty>";
        process.KVNR = dto.Kvnr;
        process.LeIkNummer = dto.LeIkNummer;
        process.LeOrganisationsId = dto.LeOrganisationsId;
        process.MandantName = dto.MandantName;
        process.Nachname = dto.Name;
        process.ObjectId = dto.Id;
        process.OrganisationId = dto.OrganisationId;
        process.OrganisationName = dto.OrganisationName;
        process.Ort = dto.Ort;
        // The postal code is cut to its first five characters, e.g. "123456" becomes "12345"; null
        // or empty becomes an empty string.
        process.Plz = string.IsNullOrEmpty(dto.Plz) ? string.Empty :
            dto.Plz.Length > 5 ? dto.Plz[..5] : dto.Plz;
        process.ProzessKzn = dto.ProzessKzn;
        process.Titel = dto.Titel;
        process.Updatedate = dto.Updatedat ?? DateTime.Now;
        process.Ursprung = dto.Ursprung;
        process.VorgangsArt = dto.VorgangsArt;
        process.VorgangsArtTyp = dto.VorgangsArtTyp;
        process.VorgangsFristEnde = dto.VorgangsFristEnde;
        process.VorgangsId = dto.VorgangsId;
        process.VorgangsStatus = dto.VorgangsStatus;
        process.VorgangsText = dto.VorgangsText;
        process.VorgangsTyp = dto.VorgangsTyp;
        process.VorgangsUrsprung = dto.VorgangsUrsprung;
        process.Vorname = dto.Vorname;
        process.KhIkNummer = dto.KhIkNummer;
        process.KhIkzAbrechnungsfall = dto.KhIkzAbrechnungsfall;
        process.KhStandortnummer = dto.KhStandortnummer;
        process.KasseName = dto.KasseName;
        process.MandantIk = dto.MandantIk;
        process.FreiText = dto.FreiText;
        process.EntlassendeFachabteilungKey = dto.EntlassendeFachabteilungKey;
        process.EntlassendeFachabteilungName = dto.EntlassendeFachabteilungName;
        // The version comes from the caller, not from the response.
        process.LeSystemVersion = systemVersion;

        return process;
    }

    public static IEnumerable<int> GetComplaintsByCaseIdHospital(
        this tEvraraLEProcess process,
        IXROVOAppDbContext database)
    {
        // Because this is an iterator, the check only runs when enumeration starts, not at the
        // call. A null database throws a NullReferenceException here instead.
        ArgumentNullException.ThrowIfNull(database.tEvraraCase);

        // ToList pulls the three columns of the whole table into memory before grouping. Each
        // distinct pair of hospital case id and complaint id yields at most once.
        var groupComplaintId = database.tEvraraCase.
            Select(x => new { CaseIdHospital = x.CaseIDHospital, ComplaintId = x.ComplaintID, CaseId = x.CaseID }).
            ToList().
            GroupBy(i => new { i.CaseIdHospital, i.ComplaintId });

        foreach (var group in groupComplaintId)
        {
            // Only ids ending in an upper-case 'G' count; EndsWith(char) compares ordinally. The
            // suffix is dropped, e.g. "4711G" becomes "4711", while "4711" or null gives null and
            // the group is skipped.
            var hospitalKvnr = group.Key.CaseIdHospital?.EndsWith('G') == true
                ? group.Key.CaseIdHospital[..^1]
                : null;
            // An id of just "G" leaves an empty string and is skipped. Otherwise the match ignores
            // case.
            if (string.IsNullOrEmpty(hospitalKvnr) ||
                !hospitalKvnr.Equals(
                    process.KhFallNr,
                    StringComparison.InvariantCultureIgnoreCase))
            {
                continue;
            }

            yield return group.Key.ComplaintId;
        }
    }
}
