/*
 * Replaces a case's diagnosis list with the diagnosis rows stored for one imported case number,
 * joining each row to its type table so the type's short text is copied into the new entity.
 */
#nullable disable

using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Database.Tables;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;

namespace Torrador.IXROVO.Database.Helper
{
    public static partial class ComplaintHelper
    {
        private static void Load301Diagnosis(IXROVOAppDbContext dbContext, tEvraraCase newCase, int caseIdImport)
        {
            // Clearing first means a repeated load replaces the list instead of appending
            // duplicates.
            newCase.tEvraraDiagnoses.Clear();
            Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(dbContext.Diagnose, "dbContext.Diagnose");
            Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(dbContext.DiaTyp, "dbContext.DiaTyp");
            // GroupJoin followed by SelectMany over DefaultIfEmpty forms a left outer join, so
            // diagnoses whose Typ matches no type row are still kept.
            var diagnoses = dbContext.Diagnose
                .GroupJoin(dbContext.DiaTyp, d => d.Typ, t => (int?)t.typ, (dia, diaTyp) => new { dia, diaTyp })
                .SelectMany(i => i.diaTyp.DefaultIfEmpty(), (dia, diaTyp) => new { dia.dia, diaTyp });

            // The case filter follows the projection, so it compares the mapped CaseID, taken from
            // Fallnr, with caseIdImport.
            foreach (var i in diagnoses.Select(i => new tEvraraDiagnosis
            {
                CaseID = i.dia.Fallnr,
                SeqNum = i.dia.lfdNr,
                Code = i.dia.ICD10Code,
                DiagType = i.diaTyp.Kurztext,
                Loc = i.dia.Lok,
                Addition = i.dia.Zus,
                DeptCode = i.dia.AbtID,
                IsActive = !i.dia.deaktiviert.GetValueOrDefault(false),
            }).Where(d => d.CaseID == caseIdImport))
            {
                newCase.tEvraraDiagnoses.Add(i);
            }
        }
    }
}
