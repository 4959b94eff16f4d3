/*
 * Defines the TXT free-text segment with a single required element of up to 70 characters, backed
 * by tEvrara301SegmentTXT. Equality compares that text with either another TXT or the stored row.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.FileTransfer.Service.EdiFact.Templates.D96A;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// TXT Freifeld Text
    /// Freitext. für KRH bei "/EVRARA" CaseInfo, sowie "Ablehnungsgrund" und"/EVRARA"-Begründung 
    /// sowie "/EVRARA-Begründung" mit RD
    /// </summary>
    [Serializable()]
    [Segment("TXT")]
    public class TXT : EdiSegmentBaseSegment<TXT, tEvrara301SegmentTXT>, IEquatable<TXT>, IEquatable<tEvrara301SegmentTXT>
    {
        /// <summary>
        /// DE1070 Klartext M an..70
        /// </summary>
        [Required]
        [StringLength(1, 70)]
        [DataElement("1070", typeof(EDIFACT_AN))]
        [Pos(1)]
        public string Klartext_01 { get; set; }

        /// <summary>
        /// Equality is an ordinal, case-sensitive match of Klartext_01, so texts that differ only
        /// in case or trailing spaces are unequal.
        /// </summary>
        public bool Equals(TXT other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Klartext_01 == other.Klartext_01;
        }

        public bool Equals(tEvrara301SegmentTXT other)
        {
            if (other is null)
            {
                return false;
            }

            return Klartext_01 == other.Klartext_01;
        }

        /// <summary>
        /// Dispatches to the TXT or row overload by runtime type; anything else compares false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                Equals(obj as TXT) ||
                Equals(obj as tEvrara301SegmentTXT);
        }
    }
}
