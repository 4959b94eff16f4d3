/*
 * Three async iterators turn selected imported case entries into new, unsaved tEvraraCase objects,
 * one per source: the MandantAPI view v_3_01_Cases, the P21 view v_P21_Cases and the cost-carrier
 * view v_3_01_ViewDwhFaelle. Each method reads the matching EvraraCaseEntry rows and streams them.
 * For every row it looks up the case's view record, its Entgelte invoices and its diagnosis rows,
 * copies and derives the fields, and yields the object. Nothing is added to the context or saved,
 * so persisting the yielded cases is left to the caller.
 */
using System.Runtime.CompilerServices;

using Torrador.IXROVO.Common.Constants;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;

namespace Torrador.IXROVO.Database.Helper;

public static partial class ComplaintHelper
{
	/// <summary>
	/// Each imported case is turned into a new, unsaved tEvraraCase built from the MandantAPI view and
	/// invoices. Cases come out one at a time while the query is still open, so the context must
	/// stay alive until enumeration ends.
	/// </summary>
	public static async IAsyncEnumerable<tEvraraCase?> ConvertImportedEntriesToUserEditable(IXROVOAppDbContext dbContext, IEnumerable<int> caseIds, CaseImportSource importSource = CaseImportSource.MandantAPI)
	{
		// The same entry query opens all three methods: only rows whose CaseID is in caseIds, that
		// have a LastMandantImport value and no LastImportedToUserEditableSection. Duplicate ids
		// still match each row once, and an empty id list yields nothing.
		ArgumentNullException.ThrowIfNull(dbContext.EvraraCaseEntry, "dbContext.EvraraCaseEntry");
		var cases = dbContext.EvraraCaseEntry
            .Where(d => caseIds.Contains(d.CaseID) && d.LastMandantImport != null && !d.LastImportedToUserEditableSection.HasValue)
            .AsNoTracking()
			.AsAsyncEnumerable();
        // A missing current user id is stored as 0 in TsUser on every yielded case.
        var currentUserId = await dbContext.GetCurrentUserId() ?? 0;
        await foreach (var currentCase in cases)
        {
			// This view row feeds most of the fields below, so the case number must exist in
			// v_3_01_Cases.
			var case301 = dbContext.v_3_01_Cases!.Where(d => d.Fallnr == currentCase.CaseIDImport).AsNoTracking().FirstOrDefault();
			// The query collects invoice numbers that occur more than once once "st" is removed.
			// For example, "R1" and "R1st" both become "R1", so "R1" is collected, while a lone
			// "R2" is not.
			var invoiceNumbers =
				(from e in dbContext.Entgelte
				 where e.Fallnr == currentCase.CaseIDImport
				 group e by e.RechnungsNr.Replace("st", "") into g
				 where g.Count() > 1
				 select g.Key).AsNoTracking();
			// Only the id of the chosen invoice is kept here: one that has no "st" and is not
			// among the collected numbers. The full row is loaded again further down.
			var firstAccordingEntgeltById = (await dbContext.Entgelte.FirstOrDefaultAsync(e => e.Fallnr == currentCase.CaseIDImport && !e.RechnungsNr.Contains("st") && !invoiceNumbers.Contains(e.RechnungsNr)))?.ID;

			// The initial Kostentraeger is 0 when UKTR is true and 1 otherwise. The IK check below
			// can overwrite it.
			tEvraraCase newCase = new tEvraraCase
            {
                CaseIDImport = currentCase.CaseIDImport,
				PatientId = case301.NamNr,
				PatientenNachname = case301.NamNa,
				PatientenVorname = case301.NamVo,
				PatientGeburtsdatum = case301.NamGb,
				Versichertennummer = case301.NamVs,
				Versichertenstatus = case301.NamVS,
				KrankenkasseIKDesMedizinischenDienstes = case301.Nam37a,
				KrankenkasseIKDerVersichertenkarte = case301.Nam37b,
				KrasseNameDerVersichertenkarte = case301.NamN6,
				Aufnahmegrund = case301.AbwGr,
				AufnahmegrundNBA = case301.AbGrNBA,
				Aufnahmediagnose = (await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == case301.AufNBA && f.AufDiagNr == 0 ))?.AufDiag,
				Einweisediagnose = case301.Uebdia,
				Urlaubsunterbrechung = case301.Urlaub,
				Aufnahmeart = case301.AufArt,
				AufnahmeartKH = case301.Aufart3,
				Aufnahmedatum = case301.Aufndat,
				Verweildauer = case301.Vwtage,
				entsprichtKostentraeger = case301.UG59,
				Aufenthaltstage = case301.Lästage,

				Gesamtbetrag = dbContext.Entgelte.Where(e => e.Fallnr == case301.Fallnr).Sum(s => s.Gesamtbetrag),

				Kostentraeger = case301.UKTR == true ? 0 : 1,

				Entlassungsgrund = case301.EntGr,
				EntlassungsgrundNBA = case301.EntGrNBA,
				Fachabteilung = case301.Fabt,
				FachabteilungVerlegung = case301.Fabt2,
				Entlassungsdatum = case301.Entldat,
				Entlassungsdiagnose = (await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == case301.EntGrNBA && f.AufDiagNr == 0))?.AufDiag,
                Beatmungszeit = case301.Beatmungsdauer,
				BestufungAmPflegegrad = (await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == case301.EntGrNBA && f.AufDiagNr == 0)) == null
                                ? null : (await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == case301.AufNBA && f.AufDiagNr == 0 ))?.AufDiag,

				LastMandantImport = currentCase.LastMandantImport ?? DateTime.Now,
				TsUser = currentUserId,
            };

			// When both IK values match or IK2 is empty, the cost carrier is set again and the KHK
			// flag comes from ikModus. Otherwise the flag is 2 and Kostentraeger keeps its initial
			// value.
			if (case301.IK1 == case301.IK2 || String.IsNullOrEmpty(case301.IK2))
			{
				// FAB "2700" or either of the two IK keys gives 2, and any other value gives 1.
				// For example, UKTR true, IK2 empty and no key match ends with Kostentraeger 1,
				// not the initial 0.
				if(case301.FAB == "2700"  || case301.IK1 == Keys.klinikum_calnero || case301.IK1 == Keys.welrolix)
				{
					newCase.Kostentraeger = 2;
				}
				else
				{
					newCase.Kostentraeger = 1;
				}
				newCase.IstkostentraegerKHK = case301.ikModus;
			}
			else
			{
				newCase.IstkostentraegerKHK = 2;
            }

			// This runs after the IK branch, so UKTR true always ends with the KHK flag set to 0
			// and consent suspended, whichever branch ran.
			if (case301.UKTR == true)
            {
				newCase.IstkostentraegerKHK = 0;
				newCase.Einwilligungausgesetzt = true;
            }

			newCase.Urlaubstage = case301.Ausgetage;

			// Without a qualifying invoice, the weight and DRG fields stay at their defaults.
			if(firstAccordingEntgeltById != null)
            {
                var entgelt = await dbContext.Entgelte.FirstOrDefaultAsync(d => d.ID == firstAccordingEntgeltById);

                // Only a KennzStatus of exactly "0" gives false. Any other value, or a missing
                // row, gives true.
                newCase.Gewichtsangabe1 = entgelt?.KennzStatus == "0" ? false : true;
                newCase.Gewichtsangabe2 = entgelt?.KBDE;
                newCase.Gewichtsangabe3 = entgelt?.KBBFB;
                newCase.Gewichtsangabe4 = entgelt?.KBGT;
                newCase.Gewichtsangabe5 = entgelt?.KBDE;
                newCase.AufnahmeDRG = entgelt?.DRGCode;
                newCase.OPSBasierenderDRG1 = entgelt?.Eingriff2;
                newCase.OPSBasierenderDRG2 = entgelt?.Eingriff3;
            }

			// Each case is yielded as soon as it is built, while the outer query is still being
			// read.
			yield return newCase;
        }

	}

	/// <summary>
	/// Same selection and streaming as the MandantAPI variant, but fields come from v_P21_Cases and
	/// the tDwhFaelle row. Kostentraeger is always 1 and Gewichtsangabe1 is not set.
	/// </summary>
	public static async IAsyncEnumerable<tEvraraCase?> ConvertP21ImportedEntriesToUserEditable(IXROVOAppDbContext dbContext, IEnumerable<int> caseIds, CaseImportSource importSource = CaseImportSource.P21)
	{
        ArgumentNullException.ThrowIfNull(dbContext.EvraraCaseEntry, "dbContext.EvraraCaseEntry");
        var cases = dbContext.EvraraCaseEntry
            .Where(d => caseIds.Contains(d.CaseID) && d.LastMandantImport != null && !d.LastImportedToUserEditableSection.HasValue)
            .AsNoTracking()
			.AsAsyncEnumerable();
        var currentUserId = await dbContext.GetCurrentUserId() ?? 0;
        await foreach (var currentCase in cases)
        {
			// Missing entries in the optional lookups (diagnoses, fall, invoice) leave their
			// fields null. The P21 view row itself is used directly.
			var caseP21 = dbContext.v_P21_Cases!.Where(d => d.Fallnr == currentCase.CaseIDImport).AsNoTracking().FirstOrDefault();
			ArgumentNullException.ThrowIfNull(dbContext.Entgelte, "dbContext.Entgelte");
			var invoiceNumbers =
				from e in dbContext.Entgelte
					where e.Fallnr == currentCase.CaseIDImport
					group e by e.RechnungsNr.Replace("st", "") into g
					where g.Count() > 1
					select g.Key;
			// Invoice choice follows the same rule as in the MandantAPI variant: no "st" in the
			// number, and no duplicate once "st" is removed.
			var firstAccordingEntgeltById = 
				(await dbContext.Entgelte.FirstOrDefaultAsync(e =>
					e.Fallnr == currentCase.CaseIDImport
					&& !e.RechnungsNr.Contains("st")
					&& !invoiceNumbers.Contains(e.RechnungsNr)))?.ID;
			// The admission diagnosis is read by AufNBA and the discharge diagnosis by
			// EntlassungsgrundNBA, both with AufDiagNr 0.
			var aufnahmeDiagnose = await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == caseP21.AufNBA && f.AufDiagNr == 0);
			// The discharge diagnosis is looked up by the discharge reason NBA, in the same table
			// as the admission diagnosis.
			var entlassungsDiagnose = await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == caseP21.EntlassungsgrundNBA && f.AufDiagNr == 0);

			// The cast needs a non-null Fallnr in the P21 view. A null value makes the nullable
			// conversion throw before the case is built.
			var fall = await dbContext.tDwhFaelle!.FirstOrDefaultAsync(f => f.Fallnr == (int)caseP21.Fallnr!);
			tEvraraCase newCase = new tEvraraCase
            {
                CaseIDImport = currentCase.CaseIDImport,
				PatientId = caseP21.Patientennummer,
				PatientenNachname = caseP21.Nachname,
				PatientenVorname = caseP21.Vorname,
				PatientGeburtsdatum = caseP21.Geburtsdatum, 
				Versichertennummer = caseP21.Krankenkassennummer,
				KrasseNameDerVersichertenkarte = caseP21.Krankenkasse,
				Aufnahmegrund = aufnahmeDiagnose?.AufGru,
				AufnahmegrundNBA = caseP21.AufnahmegrundNBA,
				Aufnahmediagnose = aufnahmeDiagnose?.AufDiag,
				Aufnahmeart = fall?.AufArt,
				AufnahmeartKH = fall?.AufUeber,
				Aufnahmedatum = caseP21.Aufnahmedatum,
				Aufenthaltstage = fall?.FFar,
				
				Gesamtbetrag = dbContext.Entgelte.Where(e => e.Fallnr == caseP21.Fallnr).Sum(s => s.Gesamtbetrag),
				
				Kostentraeger = 1,
				
				Entlassungsgrund = fall?.FEntlGrund,
				EntlassungsgrundNBA = caseP21.EntlassungsgrundNBA,
				Fachabteilung = fall?.FFar,
				Entlassungsdatum = caseP21.Entlassungsdatum,
                Entlassungsdiagnose = entlassungsDiagnose?.AufDiag,
                Beatmungszeit = caseP21.Beatmungszeit,

				LastMandantImport = currentCase.LastMandantImport ?? DateTime.Now,
				TsUser = currentUserId,
            };

			// A null ventilation time compares as false, so BeatmungsOP is true only for a
			// positive value.
			newCase.BeatmungsOP = newCase?.Beatmungszeit > 0 ? true : false;

			// Unlike the MandantAPI variant, the P21 cases take no Urlaubstage from the invoice
			// and set no Gewichtsangabe1.
			if(firstAccordingEntgeltById != null)
            {
                var entgelt = await dbContext.Entgelte.FirstOrDefaultAsync(d => d.ID == firstAccordingEntgeltById);

                newCase.Gewichtsangabe2 = entgelt?.KBDE; 
                newCase.Gewichtsangabe3 = entgelt?.KBBFB;
                newCase.Gewichtsangabe4 = entgelt?.KBGT;
                newCase.Gewichtsangabe5 = entgelt?.KBDE;
                newCase.AufnahmeDRG = entgelt?.DRGCode;
                newCase.OPSBasierenderDRG1 = entgelt?.Eingriff2;
                newCase.OPSBasierenderDRG2 = entgelt?.Eingriff3;
            }

			yield return newCase;
        }

	}

	/// <summary>
	/// This cost-carrier variant reads v_3_01_ViewDwhFaelle. It derives the total from view amounts
	/// plus invoices, sets the alternative billing diagnosis from the Alf lookup, and scales
	/// invoice weights down by 100 with rounding up.
	/// </summary>
	public static async IAsyncEnumerable<tEvraraCase?> ConvertTraegerImportedEntriesToUserEditable(IXROVOAppDbContext dbContext, IEnumerable<int> caseIds, CaseImportSource importSource = CaseImportSource.KTraegerAPI)
	{
		ArgumentNullException.ThrowIfNull(dbContext.EvraraCaseEntry, "dbContext.EvraraCaseEntry");
		var cases = dbContext.EvraraCaseEntry
            .Where(d => caseIds.Contains(d.CaseID) && d.LastMandantImport != null && !d.LastImportedToUserEditableSection.HasValue)
            .AsNoTracking()
			.AsAsyncEnumerable();
		var currentUserId = await dbContext.GetCurrentUserId() ?? 0;
		await foreach (var currentCase in cases)
		{
			// The view row is matched on FallNummer, and the invoice and Alf lookups below filter
			// on its FallNummer.
			var caseKTRAeger = await dbContext.v_3_01_ViewDwhFaelle!.FirstOrDefaultAsync(d => d.FallNummer == currentCase.CaseIDImport);
			var invoiceNumbers =
				(from e in dbContext.Entgelte
					where e.Fallnr == caseKTRAeger.FallNummer
					group e by e.RechnungsNr.Replace("st", "") into g
					where g.Count() > 1
					select g.Key).AsNoTracking();
			// The whole invoice row is kept here instead of only its id, so no second lookup is
			// needed.
			var entgeltById =
				(await dbContext.Entgelte.FirstOrDefaultAsync(e =>
					e.Fallnr == caseKTRAeger.FallNummer
					&& !e.RechnungsNr.Contains("st")
					&& !invoiceNumbers.Contains(e.RechnungsNr)));
			var aufnahmeDiagnose =
				(await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == caseKTRAeger.AufNBA && f.AufDiagNr == 0));
			var entlassungsDiagnose =
				(await dbContext.AufnahmeDiagnosen!.FirstOrDefaultAsync(f => f.AufNBA == caseKTRAeger.EntlassungsgrundNBA && f.AufDiagNr == 0));
			// Only whether an Alf row exists for the case matters. Its contents are not read.
			var alf29Yes =
				(await dbContext.Alf!.FirstOrDefaultAsync(a => a.Fallnr == caseKTRAeger.FallNummer));

			// Gesamtbetrag adds the view's point value times base rate and the additional amounts,
			// plus the invoice total times 100, then divides the sum by 100. For example, view
			// terms of 5000 and an invoice total of 12 give (5000 + 1200) / 100 = 62. Value throws
			// if any nullable term is null.
			tEvraraCase newCase = new tEvraraCase
			{
				CaseIDImport = currentCase.CaseIDImport,
				PatientId = caseKTRAeger.PatientNummer,
				PatientenNachname = caseKTRAeger.Nachname,
				PatientenVorname = caseKTRAeger.Vorname,
				PatientGeburtsdatum = caseKTRAeger.Geburtsdatum,
				Versichertennummer = caseKTRAeger.AmbKrankenkassennummer,
				KrasseNameDerVersichertenkarte = caseKTRAeger.Krankenkasse,
				Aufnahmegrund = caseKTRAeger.AufGru,
				AufnahmegrundNBA = caseKTRAeger.AufNBA,
				Aufnahmediagnose = aufnahmeDiagnose?.AufDiag,
				Einweisediagnose = caseKTRAeger.EinweisendeDiagnoseKennzeichen,
				Aufnahmeart = caseKTRAeger.Aufnahmeanlass,
				AufnahmeartKH = caseKTRAeger.errUeberAufnahme,
				Aufnahmedatum = caseKTRAeger.Aufnahmedatum,
				Aufenthaltstage = caseKTRAeger.BehandlungsdauerTage,

				Gesamtbetrag = (((int?)(caseKTRAeger.FallFallteilpunktwert * caseKTRAeger.Grundpauschale) +
                               (caseKTRAeger.errEinzelentgeltSumme + caseKTRAeger.ZusatzentgelteGruppenergaenzungEntgeltCent +
								caseKTRAeger.ZusatzentgelteZusatzentgeltCent) + (caseKTRAeger.errEinmaligeZusatzentgelteSumme + caseKTRAeger.errEinmaligeZusatzentgelteErloeeCent) +
								dbContext.Entgelte.Where(e => e.Fallnr == caseKTRAeger.FallNummer).Sum(s => s.Gesamtbetrag) * 100) / 100).Value,

                Kostentraeger = 1,

				Entlassungsgrund = caseKTRAeger.Entlassungsgrund,
				EntlassungsgrundNBA = caseKTRAeger.EntlassungsgrundNBA,
				Fachabteilung = caseKTRAeger.FachabteilungText,
				FachabteilungVerlegung = caseKTRAeger.FachabteilungZeitabschnittText,
				Entlassungsdatum = caseKTRAeger.Entlassungsdatum,
				Entlassungsdiagnose = entlassungsDiagnose?.AufDiag,
				Beatmungszeit = caseKTRAeger.errDauerBeatmung50,
                BestufungAmPflegegrad = caseKTRAeger.AmbPflegegradNummer,

				LastMandantImport = currentCase.LastMandantImport ?? DateTime.Now,
				TsUser = currentUserId,
            };

			// BeatmungsOP is true only for a positive errDauerBeatmung50, and null gives false.
			newCase.BeatmungsOP = newCase?.Beatmungszeit > 0 ? true : false;

			// With an Alf row, the override flag is copied only when errKostenuebernahmenrz is 1.
			// Without one, it is copied only when it is "+". In every other case
			// AlternativeAbrechnungsdiagnose stays unset.
			if (alf29Yes != null)
			{
                if (caseKTRAeger.errKostenuebernahmenrz == 1)
                {
					newCase.AlternativeAbrechnungsdiagnose = caseKTRAeger.HauptdiagnoseUeberschreibenKennzeichen;
				}
			}
			else
			{
				if (caseKTRAeger.HauptdiagnoseUeberschreibenKennzeichen == "+")
				{
					newCase.AlternativeAbrechnungsdiagnose = caseKTRAeger.HauptdiagnoseUeberschreibenKennzeichen;
				}
			}
			// Cost-carrier cases always get KHK flag 2 and Kostentraeger 1.
			newCase.IstkostentraegerKHK = 2;

			if (entgeltById != null)
			{
                newCase.Gewichtsangabe1 = entgeltById.KennzStatus == "0" ? false: true;
                // The weight strings are parsed with the current culture and divided by 100,
                // rounding up. For example, "250" gives 2.5 and then 3. A string that does not
                // parse leaves that field unset.
                if (Double.TryParse(entgeltById.KBBFB, out double KBBFB))
                {
                    // Here Gewichtsangabe2 comes from KBBFB and Gewichtsangabe3 from KBDE, the
                    // reverse of the other two methods.
                    newCase.Gewichtsangabe2 = Convert.ToInt32(Math.Ceiling(KBBFB / 100));
                }
                if (Double.TryParse(entgeltById.KBDE, out double KBDE))
				{
					newCase.Gewichtsangabe3 = Convert.ToInt32(Math.Ceiling(KBDE / 100));
				}
                if(Double.TryParse(entgeltById.KBGT, out double KBGT))
				{
					newCase.Gewichtsangabe4 = Convert.ToInt32(Math.Ceiling(KBGT / 100));
				}
				// Gewichtsangabe5 is cleared explicitly whenever an invoice was found.
				newCase.Gewichtsangabe5 = null;
				newCase.AufnahmeDRG = entgeltById.DRGCode;
				newCase.OPSBasierenderDRG1 = entgeltById.Eingriff2;
				newCase.OPSBasierenderDRG2 = entgeltById.Eingriff3;
				// Holiday days come from the invoice here, not from the view as in the MandantAPI
				// variant.
				newCase.Urlaubstage = entgeltById.Ausgetage;
            }

			yield return newCase;

		}
	}
}
