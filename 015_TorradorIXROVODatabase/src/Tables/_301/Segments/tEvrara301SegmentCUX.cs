/*
 * A currency row holding one required three-character currency code. It can be reached from up to
 * seven message types through nullable navigations.
 */
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    public class tEvrara301SegmentCUX
        : tEvraraAbstractGuidTable
    {
        #region Navigation Properties
        /// <summary>
        /// No foreign-key properties are declared in this class, so the keys behind these message
        /// links are not visible here. Any or all of the links may be null.
        /// </summary>
        public virtual tEvrara301AMBO? AMBO { get; set; }
        public virtual tEvrara301KOUB? KOUB { get; set; }
        public virtual tEvrara301RECH? RECH { get; set; }
        public virtual tEvrara301SAMU? SAMU { get; set; }
        public virtual tEvrara301ZAAO? ZAAO { get; set; }
        public virtual tEvrara301ZAHL? ZAHL { get; set; }
        public virtual tEvrara301ZGUT? ZGUT { get; set; }
        #endregion

        #region Waehrungskennzeichen_01
        /// <summary>
        /// Waehrungskennzeichen_01
        /// Schlüssel, Erläuterung:
        /// Währungscodes nach DIN ISO 4217-1998 (an3)
        /// </summary>
        [Required]
        [StringLength(3)]
        public string Waehrungskennzeichen_01 { get; set; }
        #endregion Waehrungskennzeichen_01
    }
}
