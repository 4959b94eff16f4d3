/*
 * Works out the surcharge for a hospital case, returned as a negative amount. The code first looks
 * for audit messages linked to the first case whose Aufnahmenr is in caseIdsHospital and reads an
 * amount from their text. If no amount is found, it falls back to the hospital's quarterly rate
 * applied to a negative difference. The result is then capped at 10% of sumFee, with a floor of
 * 300. A value of -1 marks "not found yet" all the way through, and the partial IXROVOAppDbContext
 * supplies the queried sets.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Common.Utils;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database
{
    public partial class IXROVOAppDbContext : DbContext
    {
        public async Task<double> Get_Aufschlag(DateTime appointmentDateMedicalService, ICollection<string> caseIdsHospital, double difference, double sumFee)
        {
            // The quarter and year pick the rate row used in the fallback.
            var (consideredQuarter, consideredYear) = DateFunctions.GetConsideredQuarterAndYear(appointmentDateMedicalService);

            // -1 is the sentinel for "no amount yet"; it is later tested by exact comparison and
            // turned into 0.
            var aufschlag = -1d;
            ArgumentNullException.ThrowIfNull(Faelle);
            ArgumentNullException.ThrowIfNull(KAIN_INKA_PVT);
            ArgumentNullException.ThrowIfNull(KAIN_INKA_PVV);
            ArgumentNullException.ThrowIfNull(KAIN_INKA_Kopf);
            ArgumentNullException.ThrowIfNull(tEvraraAuditrate);

            // When several cases match, only the one returned first is used.
            var firstCase = await Faelle.FirstOrDefaultAsync(f => caseIdsHospital.Contains(f.Aufnahmenr)).ConfigureAwait(false);

            // This left-joins the check texts to their messages on NachrNr and PvvNr, so check
            // texts without a message are kept.
            var pvtPvvs = KAIN_INKA_PVT.GroupJoin(KAIN_INKA_PVV, pvt => new { pvt.NachrNr, pvt.PvvNr }, pvv => new { pvv.NachrNr, pvv.PvvNr }, (pvt, pvvs) => new { pvt, pvvs });
            var pvtPvv = pvtPvvs.SelectMany(pvtPvvs => pvtPvvs.pvvs.DefaultIfEmpty(), (pvtPvvs, pvv) => new { pvtPvvs.pvt, pvv });
            // The query is only built here; firstCase.Fallnr is read when the loop enumerates it.
            var pvtPvvKopf = pvtPvv.Join(KAIN_INKA_Kopf, pvtPvv => pvtPvv.pvv.NachrNr, kopf => kopf.NachrNr, (pvtPvv, kopf) => new { pvtPvv, kopf }).Where(pvtPvvKopf => pvtPvvKopf.kopf.Fallnr == firstCase.Fallnr && (pvtPvvKopf.pvtPvv.pvv.Info == "EVRARA04" || pvtPvvKopf.pvtPvv.pvv.Info == "EVRARA09"));

            // Without this check, a missing case would leave Fallnr with nothing to read from.
            // Each matching row overwrites aufschlag, so the last one parsed wins.
            if (firstCase != null)
            foreach (var i in pvtPvvKopf.Select(i => new { PvvInfo = i.pvtPvv.pvv.Info, PruefvvText = i.pvtPvv.pvt.PruefvvText }))
            {
                if (string.Equals(i.PvvInfo, "EVRARA04"))
                {
                    // The format is key:amount#A-digits;description, and only the amount is kept.
                    var m = Regex.Match(i.PruefvvText, @"^(?<Entgeltschlüssel>\w*):(?<Aufschlag>\d*\,\d*)#A-(?<letzten8ZiffernRechnungsnummer>\d*);(?<Beschreibung>.*)");
                    // The amount uses a comma decimal separator, whatever the current culture.
                    if (m.Success && double.TryParse(m.Groups["Aufschlag"].Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var aufschlag1))
                    {
                        aufschlag = aufschlag1;
                    }
                }
                else if (string.Equals(i.PvvInfo, "EVRARA09"))
                {
                    // The text holds five '#'-separated comma-decimal values; the fifth,
                    // Aufschlagsbetrag, is taken.
                    var m = Regex.Match(i.PruefvvText, @"^(?<ursprünglicherAbrechnungsbetrag>\-*\d*,\d*)#(?<geminderterAbrechnungsbetrag>\-*\d*\,\d*)#(?<Aufschlagsquote>\-*\d*,\d*)#(?<Differenzbetrag>\-*\d*,\d*)#(?<Aufschlagsbetrag>\-*\d*,\d*)");
                    if (m.Success && double.TryParse(m.Groups["Aufschlagsbetrag"].Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var aufschlag1))
                    {
                        aufschlag = aufschlag1;
                    }
                }
            }

            // The fallback runs only if no text was parsed into an amount.
            if (Math.Abs(aufschlag - (-1d)) == 0d)
            {
                var realCase = await Faelle.FirstOrDefaultAsync(f => caseIdsHospital.Contains(f.Aufnahmenr)).ConfigureAwait(false);

                if (realCase != null)
                {
                    var realIK = realCase.IKZnr;

                    // A missing rate gives 0 and so a surcharge of 0.
                    var percentage = (await tEvraraAuditrate.Where(a => a.HospitalIK == realIK && a.Year == consideredYear && a.Quarter == consideredQuarter).Select(a => a.Aus_z_auf).FirstOrDefaultAsync().ConfigureAwait(false)).GetValueOrDefault() / 100;
                    if (difference < 0)
                    {
                        aufschlag = Math.Abs(difference * percentage);
                        var aufschlagBegrenzung = sumFee * 0.1;
                        if (aufschlag != 0)
                        {
                            if (aufschlag > aufschlagBegrenzung)
                            {
                                aufschlag = aufschlagBegrenzung;
                            }

                            // The floor comes after the cap, so it wins. A raw 200 with sumFee
                            // 10000 (cap 1000) becomes 300, and a raw 5000 with sumFee 3000 is
                            // capped to 300.
                            if (aufschlag < 300)
                            {
                                aufschlag = 300;
                            }
                        }
                    }
                }
            }

            // The sentinel survives only when no case was found or difference is not negative.
            if (Math.Abs(aufschlag - (-1d)) == 0)
            {
                aufschlag = 0d;
            }

            // The sign is forced, so the result is never positive, whatever sign the parsed text
            // had.
            return -1 * Math.Abs(aufschlag);
        }
    }
}
