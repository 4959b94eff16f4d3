using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// Delivery-date segment EBG, owned at most by one ENTL message.
    /// </summary>
    public class tEvrara301SegmentEBG
        : tEvraraAbstractGuidTable
    {
        #region TagDerEntbindung_01
        /// <summary>
        /// TagDerEntbindung_01
        /// Schlüssel, Erläuterung:
        /// Gemäß den Vorgaben des § 301 SGB V:
        /// (8n)
        /// Tag der Entbindung in der Bedeutung des § 3 der Fallpauschalenvereinbarung
        /// Format: YYYYMMDD
        /// </summary>
        [Required]
        [StringLength(8)]
        public string TagDerEntbindung_01 { get; set; }
        #endregion TagDerEntbindung_01

        #region FKs
        // FK
        [ForeignKey(nameof(ENTL))]
        public Guid? EntlMessageId { get; set; }
        #endregion FKs

        #region Navigation Properties
        /// <summary>
        /// Target of EntlMessageId through the ForeignKey attribute on that property.
        /// </summary>
        public virtual tEvrara301ENTL? ENTL { get; set; }
        #endregion
    }
}
