using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.5 NAD – Name und Adresse
    /// </summary>
    public class tEvrara301SegmentNAD : tEvraraAbstractGuidTable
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
        /// 1    Name    Text    45    R    • Krankenkasse: Versichertendaten für den Service des EVRARA optional erweitern
        ///                                • Leistungserbringer: Wird erst später benötigt
        /// </summary>
        [StringLength(45)]
        [Required]
        public string Name_01 { get; set; }

        /// <summary>
        /// 2    Vorname    Text    45    R    • Krankenkasse: Versichertendaten für den Service des EVRARA optional erweitern
        ///                                    • Leistungserbringer: Wird erst später benötigt
        /// </summary>
        [StringLength(45)]
        [Required]
        public string Vorname_02 { get; set; }
        /// <summary>
        /// 3    Geschlecht       Char    1    R    Feld = „U“, falls Krankenkasse kein Geschlecht angibt
        /// </summary>
        [StringLength(1)]
        [Required]
        public string Geschlecht_03 { get; set; }

        /// <summary>
        /// 4    Geburtsdatum    Dat    8    R    Datum im Format JJJJMMTT; (00000000 falls nicht bekannt)
        /// </summary>
        [StringLength(8)]
        [Required]
        public string Geburtsdatum_04 { get; set; } = "00000000";

        /// <summary>
        /// 5    Strasse Text    56    O    • Krankenkasse: Versichertendaten für den Service des EVRARA optional erweitern
        ///                                • Leistungserbringer: Wird erst später benötigt
        /// </summary>
        [StringLength(56)]
        public string? Strasse_05 { get; set; }

        /// <summary>
        /// 6    Postleitzahl    Text    10    O    Inkl. Postleistzahlen mit Buchstaben für z. B. NL, UK
        /// </summary>
        [StringLength(10)]
        public string? Postleitzahl_06 { get; set; }

        /// <summary>
        /// 7 Wohnort Text 40 O
        /// </summary>        
        [StringLength(40)]
        public string? Wohnort_07 { get; set; }

        /// <summary>
        /// 8 Titel Text 20 O
        /// </summary>        
        [StringLength(20)]
        public string? Titel_08 { get; set; }

        /// <summary>
        /// 9 Internationales Länderkennzeichen 3 O
        /// </summary>        
        [StringLength(3)]
        public string? InternationalesLaenderkennzeichen_09 { get; set; }

        /// <summary>
        /// 10 Namenszusatz 20 O
        /// </summary>        
        [StringLength(20)]
        public string? Namenszusatz_10 { get; set; }

        /// <summary>
        /// 11 Vorsatzwort 20 O
        /// </summary>        
        [StringLength(20)]
        public string? Vorsatzwort_11 { get; set; }

        /// <summary>
        /// 12 Anschriftenzusatz 40 O
        /// </summary>        
        [StringLength(40)]
        public string? Anschriftenzusatz_12 { get; set; }
    }
}
