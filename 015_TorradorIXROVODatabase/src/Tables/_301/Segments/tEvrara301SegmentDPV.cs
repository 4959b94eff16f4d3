using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// Version data segment DPV. The values are free strings limited only by StringLength, and no
    /// list of allowed versions is checked here.
    /// </summary>
    public class tEvrara301SegmentDPV
        : tEvraraAbstractGuidTable
    {
        #region IcdVersion_01
        /// <summary>
        /// IcdVersion_01
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V ist die für das Datenjahr verbindliche Version des ICD zu verwenden.
        /// Für die für 2024 geltende ICD-Version ist die Kombination „10gm2024“ oder „10gme2024“ zu verwenden.
        /// Es dürfen Fälle mit den ICD-Versionen „10gm2023“ und „10gme2023“ übermittelt werden.
        /// Es dürfen auch Fälle mit den ICD-Versionen „10gm2022“, „ 10gme2022“, „10gm2021“, „10gme2021“, „10gm2020“ oder „10gme2020“ übermittelt werden.
        /// Es dürfen Fälle mit den ICD-Versionen „10gm2019“ und „10gme2019“ übermittelt werden. (an 6; mit Schlüsselverzeichnis)
        /// </summary>
        [Required]
        [StringLength(6)]
        public string IcdVersion_01 { get; set; }
        #endregion IcdVersion_01

        #region OpsVersion_02
        /// <summary>
        /// OpsVersion_02
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V ist die für das Datenjahr verbindliche Version des OPS zu verwenden.
        /// Für die für 2024 geltende OPS-Version ist die Kombination „OPS2024“ zu verwenden.
        /// Es dürfen Fälle mit der OPS-Version „OPS2023“ übermittelt werden.
        /// Es dürfen Fälle mit der OPS-Version „OPS2022“ übermittelt werden.
        /// Es dürfen Fälle mit der OPS-Version „OPS2021“ übermittelt werden.
        /// Es dürfen Fälle mit der OPS-Version „OPS2020“ übermittelt werden.
        /// Für die für 2019 geltende OPS-Version ist die Kombination „OPS2019“ zu verwenden. (an 6; mit Schlüsselverzeichnis)
        /// </summary>
        [StringLength(6)]
        public string? OpsVersion_02 { get; set; }
        #endregion OpsVersion_02

        #region AlphaIdSeVersion_03
        /// <summary>
        /// AlphaIdSeVersion_03
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V und nach Maßgabe der Sonderentgeltvereinbarung ist die für das Datenjahr verbindliche AlphaIdSe-Version mit der dort vorgegebenen Zeichenkette
        /// zu verwenden.
        /// Die für 2024 geltende AlphaIdSe-Version ist „AlphaIdSe2024“. Für den Datenjahrgang 2019 ist im Rahmen des Übergangszeitraums von bis zu zwei Datenjahren für Psychiatrie- und Psycho-
        /// somatik-Entgelte (§ 18 Absatz 4 der Psychiatrie- und Psychosomatik-Personalbedarfswerte-Vereinbarung ab Datenjahr 2020) als AlphaIdSe-Version-Schlüssel „AlphaIdSe2019“ zu verwenden. (an 6; mit Schlüsselverzeichnis)
        /// </summary>
        [StringLength(6)]
        public string? AlphaIdSeVersion_03 { get; set; }
        #endregion AlphaIdSeVersion_03

        #region Navigation Properties
        /// <summary>
        /// A DPV may belong to any of these four message types. Every link is optional, so a row
        /// with none of them set is accepted.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }
        public virtual tEvrara301AUFN? AUFN { get; set; }
        public virtual tEvrara301ENTL? ENTL { get; set; }
        public virtual tEvrara301VERL? VERL { get; set; }
        #endregion
    }
}
