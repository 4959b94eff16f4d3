using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.13 FAB – Fachabteilung
    /// </summary>
    public class tEvrara301SegmentFAB : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// ENTL-Segment
        /// </summary>        
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }
        /// <summary>
        /// Nullable key, so a FAB row may also hang off a RECH message instead. Deleting an ENTL
        /// row does not require this column to be set.
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// RECH-Nachricht
        /// </summary>        
        [ForeignKey(nameof(RECH))]
        public Guid? RechMessageId { get; set; }
        /// <summary>
        /// Only one parent key is expected per row. EF Core still permits both ENTL and RECH keys
        /// to be filled, because nothing in this class enforces exclusivity.
        /// </summary>
        public virtual tEvrara301RECH? RECH { get; set; }

        /// <summary>
        /// VERL-Nachricht
        /// </summary>        
        public virtual tEvrara301VERL? VERL { get; set; }

        /// <summary>
        /// 1    Fachabteilungsschlüssel                Num   4    R
        /// </summary>
        [StringLength(4)]
        [Required]
        public string Fachabteilung_01 { get; set; }

        /// <summary>
        /// 2    Diagnose in Krankenhausbehandlung ist Hauptdiagnose Text …1…70
        /// </summary>
        [ForeignKey(nameof(Diagnose_02))]
        public Guid? Diagnose_02_Id { get; set; }
        /// <summary>
        /// All four diagnosis fields point at the same tEvrara301Diagnose table. Each needs its own
        /// ForeignKey pairing so EF Core builds four separate relationships rather than one
        /// ambiguous one.
        /// </summary>
        public virtual tEvrara301Diagnose? Diagnose_02 { get; set; }

        /// <summary>
        /// 3    Sekundaerdiagnose  Text …1…56
        /// </summary>
        [ForeignKey(nameof(SekundaerDiagnose_03))]
        public Guid? SekundaerDiagnose_03_Id { get; set; }
        /// <summary>
        /// Optional like the other diagnosis links; a null id means the field was absent in the
        /// message.
        /// </summary>
        public virtual tEvrara301Diagnose? SekundaerDiagnose_03 { get; set; }

        /// <summary>
        /// 4    Zusatzschluessel Gueltigkeit (RSW-ID) Text …1…25        
        /// </summary>
        [ForeignKey(nameof(ZusatzschluesselDiagnose_04))]
        public Guid? ZusatzschluesselDiagnose_04_Id { get; set; }
        /// <summary>
        /// Stored as a diagnosis row even though the field carries a validity add-on key, so it
        /// shares the diagnosis table's shape.
        /// </summary>
        public virtual tEvrara301Diagnose? ZusatzschluesselDiagnose_04 { get; set; }

        /// <summary>
        /// 5    SekundaerdiagnoseZusatzschluessel Gueltigkeit (RSW-ID) Text …1…25
        /// </summary>
        [ForeignKey(nameof(SekundaerDiagnoseZusatzschluessel_05))]
        public Guid? SekundaerDiagnoseZusatzschluessel_05_Id { get; set; }
        /// <summary>
        /// Fourth relationship to tEvrara301Diagnose; renaming the navigation requires renaming the
        /// nameof target too.
        /// </summary>
        public virtual tEvrara301Diagnose? SekundaerDiagnoseZusatzschluessel_05 { get; set; }

        /// <summary>
        /// 6    Operationstag (JJJJMMTT)     Dat   8    O    Datum im Format JJJJMMTT
        /// </summary>
        [StringLength(8)]
        public string? Operationstag_06 { get; set; }

        /// <summary>
        /// 7    Hauptoperation (OPS) Text 1…6   Operationsschluessel nach ICHI
        /// </summary>
        [ForeignKey(nameof(Operation_07))]
        public Guid? Operation_07_Id { get; set; }
        /// <summary>
        /// Operation links are optional; an empty OPS field leaves both id and navigation null.
        /// </summary>
        public virtual tEvrara301Operation? Operation_07 { get; set; }

        /// <summary>
        /// 8    Zusatzschluessel_Text 1…6   ICD 10-Zusatzschluessel der Hauptoperation
        /// </summary>
        [ForeignKey(nameof(Zusatzschluessel1Operation_08))]
        public Guid? Zusatzschluessel1Operation_08_Id { get; set; }
        /// <summary>
        /// Shares tEvrara301Operation with field 7, so each of the three needs its own explicit
        /// ForeignKey.
        /// </summary>
        public virtual tEvrara301Operation? Zusatzschluessel1Operation_08 { get; set; }

        /// <summary>
        /// 9    Zusatzschluessel 2 Text 1…6   ICD 10-Zusatzschluessel der Hauptoperation
        /// </summary>
        [ForeignKey(nameof(Zusatzschluessel2Operation_09))]
        public Guid? Zusatzschluessel2Operation_09_Id { get; set; }
        /// <summary>
        /// Second add-on key of the main operation, independent of field 8; either may be null
        /// alone.
        /// </summary>
        public virtual tEvrara301Operation? Zusatzschluessel2Operation_09 { get; set; }
    }
}
