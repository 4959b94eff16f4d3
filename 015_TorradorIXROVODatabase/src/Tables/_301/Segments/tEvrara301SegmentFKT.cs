using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.15 FKT – Fallkteuerung Textüberweisung
    /// </summary>
    public class tEvrara301SegmentFKT : tEvraraAbstractGuidTable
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
        /// FEHL-Nachricht
        /// </summary>        
        public virtual tEvrara301FEHL? FEHL { get; set; }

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
        /// 1    Verarbeitungskennzeichen    Char    2    R – RU = Ruecksendung 1. Ebene
        ///                                                - RS = Ruecksendung 2. Ebene
        ///                                            Belegbare Verarbeitungskennzeichen
        ///                                                - GA = Gutachterauftrag
        ///                                                - GU = Gutachten
        ///                                                - KV = Kostenuebernahme
        ///                                                - ME = Meldeanlass
        ///                                                - RA = Rueckantwort
        ///                                                - RE = Rechnungslegung
        ///                                                - RQ = Rechnungslegung Ergaenzung
        ///                                                - TU = Ueberweisung in die Klinik
        ///                                                - TR = Ueberweisung in sonstige Leistungsbereiche
        /// </summary>
        [StringLength(2)]
        [Required]
        public string Verarbeitungskennzeichen_01 { get; set; }

        /// <summary>
        /// 2    Laufende Nummer Geschaeftsvorfall    Num    2    R    Zwei-stellige Zahlenfolge
        /// </summary>
        [StringLength(2)]
        [Required]
        public string LaufendeNummerGeschaeftsvorfall_02 { get; set; }

        /// <summary>
        /// 3    IK Absender    Num    9    R    9-stellige gültige IK
        /// </summary>
        [StringLength(9)]
        [Required]
        public string IkAbsender_03 { get; set; }

        /// <summary>
        /// 4    IK Empfaenger    Num    9    R    9-stellige gültige IK
        /// </summary>
        [StringLength(9)]
        [Required]
        public string IkEmpfaenger_04 { get; set; }
    }
}
