/*
 * Stores one information text row of up to 256 characters that can belong to an IFA segment.
 */
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// 8.3.8 IFT – Informationstext
    /// </summary>
    public class tEvrara301SegmentIFT : tEvraraAbstractGuidTable
    {
        /// <summary>
        /// IFA-Segment
        /// </summary>
        [ForeignKey(nameof(IFA))]
        public Guid? IfaMessageId { get; set; }
        /// <summary>
        /// Paired with IfaMessageId through ForeignKey; the IFTs list on the IFA segment is the
        /// other end, so one IFA holds many text rows.
        /// </summary>
        public virtual tEvrara301SegmentIFA? IFA { get; set; }

        /// <summary>
        /// 1    Informationstext    Char    256    R
        /// </summary>
        [StringLength(256)]
        [Required]
        public string Informationstext_01 { get; set; }
    }
}
