using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.6 INV - Versichertenstammdaten
    /// </summary>
    public class tEvrara301SegmentINV : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// AMBO-Nachricht
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }

        /// <summary>
        /// ANFM-Nachricht
        /// </summary>
        public virtual tEvrara301ANFM? ANFM { get; set; }

        /// <summary>
        /// AUFN-Nachricht
        /// </summary>
        public virtual tEvrara301AUFN? AUFN { get; set; }

        /// <summary>
        /// ENTL-Nachricht
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }

        /// <summary>
        /// INKA-Nachricht
        /// </summary>
        public virtual tEvrara301INKA? INKA { get; set; }

        /// <summary>
        /// KAIN-Nachricht
        /// </summary>
        public virtual tEvrara301KAIN? KAIN { get; set; }

        /// <summary>
        /// KANT-Nachricht
        /// </summary>
        public virtual tEvrara301KANT? KANT { get; set; }

        /// <summary>
        /// KHIN-Nachricht
        /// </summary>
        public virtual tEvrara301KHIN? KHIN { get; set; }

        /// <summary>
        /// KOUB-Nachricht
        /// </summary>
        public virtual tEvrara301KOUB? KOUB { get; set; }

        /// <summary>
        /// MBEG-Nachricht
        /// </summary>
        public virtual tEvrara301MBEG? MBEG { get; set; }

        /// <summary>
        /// RECH-Nachricht
        /// </summary>
        public virtual tEvrara301RECH? RECH { get; set; }

        /// <summary>
        /// SAMU-Nachricht
        /// </summary>
        public virtual tEvrara301SAMU? SAMU { get; set; }

        /// <summary>
        /// VERL-Nachricht
        /// </summary>
        public virtual tEvrara301VERL? VERL { get; set; }

        /// <summary>
        /// ZAAO-Nachricht
        /// </summary>
        public virtual tEvrara301ZAAO? ZAAO { get; set; }

        /// <summary>
        /// ZAHL-Nachricht
        /// </summary>
        public virtual tEvrara301ZAHL? ZAHL { get; set; }

        /// <summary>
        /// ZGUT-Nachricht
        /// </summary>
        public virtual tEvrara301ZGUT? ZGUT { get; set; }

        /// <summary>
        /// 1    Krankenversicherten-Nr    Char    12    O    • IKNR (8-stellig, Stellen 1-8)
        ///                                                        + Versichertennummer (9-stellig, Stellen 9 – 17)
        /// </summary>
        [StringLength(12)]
        public string? KrankenversichertenNr_01 { get; set; }

        /// <summary>
        /// 2    Versichertenart    Num    1    R    • M   = Pflichtversicherter
        ///                                        • F   = Familienversicherter
        ///                                        • R   = Rentner
        ///                                        • S   = Angehöriger des enschl. Kindes- und Jugenlichenhilfegesetz-Personenkreis
        ///                                        • J   = Versicherung des Jugendamtes
        ///                                        • B   = Versicherung des Sozialamtes
        /// </summary>
        [StringLength(1)]
        public string? Versichertenart_02 { get; set; }

        /// <summary>
        /// 3    Besonderer Personenkreis    Num    2    O    Informationen über den Versicherten;Falls ein Feldinhalt abgedeckt werden soll, ist der Wert 99 hier zu verwenden und dieSchlüsselzahl (vorher im Format „1399“) dann hier in Worten einzugeben.
        /// </summary>       
        [StringLength(2)]
        public string? BesondererPersonenkreis_03 { get; set; }

        /// <summary>
        /// 4 DMP Teilnahme Num 2 O 
        ///     • 10   = Diabetes Mellitus Typ 1
        ///     • 20   = Diabetes Mellitus Typ 2
        ///     • 30   = Asthma bronchiale
        ///     • 40   = Chronisch obstruktive Lungenerkrankung (COPD)
        ///     • 50   = Koronare Herzkrankheit
        ///     • 60   = Brustkrebs
        ///     • 01   = keine Kennzeichnung
        /// Falls ein Feldinhalt abgedeckt werden soll, ist der Wert 99 hier zu verwenden und die Schlüsselzahl (vorher im Format „1399“) dann hier in Worten einzugeben
        /// </summary>       
        [StringLength(2)]
        public string? DMP_Teilnahme_04 { get; set; }

        /// <summary>
        /// 5 Gültigkeit Versichertenkarte Dat 4 O Format: MMJJ
        /// </summary>        
        [StringLength(4)]
        public string? GueltigkeitVersichertenkarte_05 { get; set; }

        /// <summary>
        /// 6 Fall-Nummer Char 15 R Eindeutige Nummer für Krankenhaus-aufenthalt
        /// </summary>        
        [StringLength(15)]
        [Required]
        public string FallNummer_06 { get; set; }

        /// <summary>
        /// 7    Fall-Nummer Krankenkasse Text 17 O Eindeutige Nummer der Krankenkasse, falls bereits vorhanden. Format:
        ///                                            IK-Nummer des Empfängers (8-stellig,Stellen 1-8) + Eindeutiger Identifikationstext auf max. 7 Stellen (9-stellig, Stellen 9-17), z.B. 123456780000G44Diese Nummer kann von der der KK für alle Schreiben wieder verwendet werden, z.B. ZAAO-Mitteilung
        /// </summary>        
        [StringLength(17)]
        public string? FallNummerKrankenkasse_07 { get; set; }

        /// <summary>
        /// 8    Aktenzeichen Krankenkasse Text    8    O  Bitte so wie zur Verfügung gestellt, falls es bei Fallverfahren genutzt wird. Bitte unveränderbare Referenz ohne Formatierung!
        /// </summary>
        [StringLength(8)]
        public string? AktenzeichenKrankenkasse_08 { get; set; }

        /// <summary>
        /// 9    Beginn Versicherungsschutz Dat    8    O     Datum im Format JJJJMMTT; genaue Versichertendaten der Krankenkasse
        /// </summary>
        [StringLength(8)]
        public string? BeginnsVersicherungsschutzes_09 { get; set; }

        /// <summary>
        /// 10    Vertragskennzeichen Text    10    O
        /// </summary>
        [StringLength(10)]
        public string? Vertragskennzeichen_10 { get; set; }

        /// <summary>
        /// 11    Vertragsnummer Text    11    O
        /// </summary>
        [StringLength(11)]
        public string? Vertragsnummer_11 { get; set; }
    }
}
