using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.4 FHL – Fehlerliste
    /// </summary>
    public class tEvrara301SegmentFHL : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// AUFN-Segment
        /// </summary>        
        [ForeignKey(nameof(AUFN))]
        public Guid? AufnMessageId { get; set; }
        /// <summary>
        /// An error list can belong to any of the fourteen message types below, each through its
        /// own nullable key. A row is orphaned if every key is null.
        /// </summary>
        public virtual tEvrara301AUFN? AUFN { get; set; }

        /// <summary>
        /// ENTL-Nachricht
        /// </summary>        
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }
        /// <summary>
        /// Every parent key here is nullable so that one FHL table serves all message types without
        /// a separate table per type.
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// AMBO-Nachricht
        /// </summary>
        [ForeignKey(nameof(AMBO))]
        public Guid? AmboMessageId { get; set; }
        /// <summary>
        /// As with the others, EF Core will accept several parent keys set at once on one row.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }

        /// <summary>
        /// INKA-Nachricht
        /// </summary>
        [ForeignKey(nameof(INKA))]
        public Guid? InkaMessageId { get; set; }
        /// <summary>
        /// Navigation and key are paired by nameof, so renaming the navigation keeps the mapping
        /// intact.
        /// </summary>
        public virtual tEvrara301INKA? INKA { get; set; }

        /// <summary>
        /// KAIN-Nachricht
        /// </summary>
        [ForeignKey(nameof(KAIN))]
        public Guid? KainMessageId { get; set; }
        /// <summary>
        /// Optional parent; null when the error list belongs to another message type.
        /// </summary>
        public virtual tEvrara301KAIN? KAIN { get; set; }

        /// <summary>
        /// KANT-Nachricht
        /// </summary>
        [ForeignKey(nameof(KANT))]
        public Guid? KantMessageId { get; set; }
        /// <summary>
        /// Same pattern as the other message links; only the type differs.
        /// </summary>
        public virtual tEvrara301KANT? KANT { get; set; }

        /// <summary>
        /// KHIN-Nachricht
        /// </summary>
        [ForeignKey(nameof(KHIN))]
        public Guid? KhinMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301KHIN? KHIN { get; set; }

        /// <summary>
        /// KOUB-Nachricht
        /// </summary>
        [ForeignKey(nameof(KOUB))]
        public Guid? KoubMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301KOUB? KOUB { get; set; }

        /// <summary>
        /// MBEG-Nachricht
        /// </summary>
        [ForeignKey(nameof(MBEG))]
        public Guid? MbegMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301MBEG? MBEG { get; set; }

        /// <summary>
        /// RECH-Nachricht
        /// </summary>
        [ForeignKey(nameof(RECH))]
        public Guid? RechMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301RECH? RECH { get; set; }

        /// <summary>
        /// SAMU-Nachricht
        /// </summary>
        [ForeignKey(nameof(SAMU))]
        public Guid? SamuMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301SAMU? SAMU { get; set; }

        /// <summary>
        /// VERL-Nachricht
        /// </summary>
        [ForeignKey(nameof(VERL))]
        public Guid? VerlMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301VERL? VERL { get; set; }

        /// <summary>
        /// ZAAO-Nachricht
        /// </summary>
        [ForeignKey(nameof(ZAAO))]
        public Guid? ZaaoMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301ZAAO? ZAAO { get; set; }

        /// <summary>
        /// ZAHL-Nachricht
        /// </summary>
        [ForeignKey(nameof(ZAHL))]
        public Guid? ZahlMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301ZAHL? ZAHL { get; set; }

        /// <summary>
        /// ZGUT-Nachricht
        /// </summary>
        [ForeignKey(nameof(ZGUT))]
        public Guid? ZgutMessageId { get; set; }
        /// <summary>
        /// Same nullable parent-key pattern as the other message links.
        /// </summary>
        public virtual tEvrara301ZGUT? ZGUT { get; set; }

        /// <summary>
        /// FEHL-Nachricht
        /// </summary>
        [ForeignKey(nameof(FEHL))]
        public Guid? FehlMessageId { get; set; }
        /// <summary>
        /// FEHL is the error message itself, so an FHL row may belong directly to it.
        /// </summary>
        public virtual tEvrara301FEHL? FEHL { get; set; }

        /// <summary>
        /// 1   Segment           Char 3          R    Name des Segmentes (BBB) z. B. NAD
        /// </summary>
        [StringLength(3)]
        public string? Segment_01 { get; set; }

        /// <summary>
        /// 2  Segmentposition Num 3 R    Position im Segment (Wiederholung des Segmentes)
        /// </summary>
        [StringLength(3)]
        public string? Segmentposition_02 { get; set; }

        /// <summary>
        /// 3  Feldposition   Num  2  R    Position innerhalb des Segmentes
        /// </summary>
        [StringLength(2)]
        public string? Feldposition_03 { get; set; }

        /// <summary>
        /// 4  Text Text …1…70 R Kurzbeschreibung des Segment-/Feldinhaltes
        /// </summary>
        [StringLength(70)]
        public string? Text_04 { get; set; }

        /// <summary>
        /// 5  Fehlercode   Char 5 R    5-stelliger Code des auftretenden Fehlers
        /// </summary>
        [StringLength(5)]
        public string? Fehlercode_05 { get; set; }

        /// <summary>
        /// 6  Anwendungsreferenz Text 14 R EVRARA-ID-Nummer des Datensatzes laut Erzeuger
        /// </summary>
        [StringLength(14)]
        public string? Anwendungsreferenz_06 { get; set; }

        /// <summary>
        /// Datum der Erstellung  Dat 6 R Datum im Format JJMMTT
        /// </summary>
        [StringLength(6)]
        public string? DatumDerErstellung_07 { get; set; }

        /// <summary>
        /// Uhrzeitder Erstellung Time 4 R Zeitstempel im Format HHMM
        /// </summary>        
        [StringLength(4)]
        public string? UhrzeitDerErstellung_07 { get; set; }

        /// <summary>
        /// 8 Nachrichtenreferenz-nummer Char 14 O Identifikationsnummer des Erstellers des Datensatzes
        /// </summary>
        [StringLength(14)]
        public string? Nachrichtenreferenznummer_08 { get; set; }

        /// <summary>
        /// 9 Datenaustausch-referenz Char 14 O Die Identifikationsnummer des Austauschpartners, Diese Referenz wird im Fehlerdokument zurückgemeldet.
        /// </summary>
        [StringLength(14)]
        public string? Datenaustauschreferenz_09 { get; set; }
    }
}
