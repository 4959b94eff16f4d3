/*
 * Builds a tEvraraAnfmMbeg row from an ANFM/MBEG message in two lookups. The first finds the
 * hospital case by the INV case number; the second finds the health insurance by the sender IK.
 * Person fields prefer the message's NAD values over the stored case.
 */
using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Backend.Processor._301.Extensions;

public static class AnfmMbegMessageExtensions
{
    /// <summary>
    /// The request as a tEvraraAnfmMbeg row of the hospital case it names (INV case number, the
    /// admission number without a trailing G or P); null when the tenant has no such case.
    /// Sender IK names the health insurance; the TXT pieces make up the reason.
    /// </summary>
    public static async Task<tEvraraAnfmMbeg?> Convert2TEvraraAnfmMbeg(this IAnfmMbegMessage message, IXROVOAppDbContext db,
        CancellationToken cancellationToken)
    {
        // A missing or blank case number returns null before any database query is made.
        var caseNumber = message.INV?.FallNummer_06?.Trim();
        if (string.IsNullOrEmpty(caseNumber))
        {
            return null;
        }

        // For example, "12345" matches Aufnahmenr "12345", "12345G" or "12345P". With no ordering,
        // whichever row the database returns first is used.
        var case301 = await db.Faelle.FirstOrDefaultAsync(f => f.Aufnahmenr == caseNumber ||
                                                               f.Aufnahmenr == caseNumber + "G" ||
                                                               f.Aufnahmenr == caseNumber + "P", cancellationToken)
            .ConfigureAwait(false);
        if (case301 is null)
        {
            return null;
        }

        // A blank sender IK skips the query, so HealthInsuranceId stays null.
        var senderIk = message.FKT?.IkAbsender_03?.Trim();
        var healthInsurance = string.IsNullOrEmpty(senderIk)
            ? null
            : await db.tEvraraHealthInsurance.FirstOrDefaultAsync(h => h.IK == senderIk, cancellationToken).ConfigureAwait(false);

        // Each person field falls back in order: the NAD value, then the case value, then an empty
        // string. A birth date that is neither readable nor stored becomes DateTime's default. TXT
        // pieces are joined without a separator, and no TXT gives an empty reason.
        return new tEvraraAnfmMbeg
        {
            NachrTyp = message.UNH?.MessageIdentifier_02?.MessageType_01,
            FallNr = case301.Fallnr,
            LfdNrGfall = message.FKT?.LaufendeNummerGeschaeftsvorfall_02 ?? string.Empty,
            Nachname = message.NAD?.Name_01 ?? case301.Nachname ?? string.Empty,
            Vorname = message.NAD?.Vorname_02 ?? case301.Vorname ?? string.Empty,
            Geschlecht = message.NAD?.Geschlecht_03 ?? case301.Geschlecht ?? string.Empty,
            GeburtDat = ParseDate(message.NAD?.Geburtsdatum_04) ?? case301.GeburtDat ?? default,
            Strasse = message.NAD?.Strasse_05,
            Plz = message.NAD?.Postleitzahl_06,
            Wohnort = message.NAD?.Wohnort_07,
            Titel = message.NAD?.Titel_08,
            Land = message.NAD?.InternationalesLaenderkennzeichen_09,
            Namezusatz = message.NAD?.Namenszusatz_10,
            Vorsatzwort = message.NAD?.Vorsatzwort_11,
            Anschriftenzusatz = message.NAD?.Anschriftenzusatz_12,
            Begruedung = string.Concat(message.TXTs?.Select(t => t.Klartext_01) ?? Enumerable.Empty<string>()),
            FallnrKrankenkasse = message.INV?.FallNummerKrankenkasse_07,
            VersicherBegin = ParseDate(message.INV?.BeginnsVersicherungsschutzes_09),
            HealthInsuranceId = healthInsurance?.HealthInsuranceID
        };
    }

    /// <summary>
    /// Accepts exactly eight digits, year then month then day. Null, other lengths or impossible
    /// dates give null.
    /// </summary>
    private static DateTime? ParseDate(string? yyyyMMdd) =>
        DateTime.TryParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
}
