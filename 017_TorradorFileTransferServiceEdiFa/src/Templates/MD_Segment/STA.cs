/*
 * Defines the STA segment as three required string elements (location number, end and end time),
 * laid out by position for EdiFabric and backed by the tEvrara301SegmentSTA row type through its
 * generic base. Equality compares those three strings with another STA or with a stored
 * tEvrara301SegmentSTA row, so code can check whether a parsed segment matches a saved one.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// STA Leistungszeit und Standort
    /// Standortnummer des KV-ASV-Ermächtigten, Ende des Standort-Leistungsumfanges, Uhrzeit des Standort-Leistungsendes.
    /// </summary>
    [Serializable()]
    [Segment("STA")]
    public class STA : EdiSegmentBaseSegment<STA, tEvrara301SegmentSTA>, IEquatable<STA>, IEquatable<tEvrara301SegmentSTA>
    {
        /// <summary>
        /// DE3010 Standortnummer M an..9
        /// </summary>
        [Required]
        [StringLength(9)]
        [DataElement("3010", typeof(EDIFACT_AN))]
        [Pos(1)]
        public string Standortnummer_01 { get; set; }
        /// <summary>
        /// DE3011 Standort-Ende M an..8
        /// </summary>
        [Required]
        [StringLength(8)]
        [DataElement("3011", typeof(EDIFACT_AN))]
        [Pos(2)]
        public string StandortEnde_02 { get; set; }
        /// <summary>
        /// DE3012 Standort-Ende Uhrzeit M an..4
        /// </summary>
        [Required]
        [StringLength(4)]
        [DataElement("3012", typeof(EDIFACT_AN))]
        [Pos(3)]
        public string StandortEndeUhrzeit_03 { get; set; }

        /// <summary>
        /// Equal only when all three elements match exactly as text, so times written as "930" and
        /// "0930" are different values.
        /// </summary>
        public bool Equals(STA other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Standortnummer_01 == other.Standortnummer_01 &&
                StandortEnde_02 == other.StandortEnde_02 &&
                StandortEndeUhrzeit_03 == other.StandortEndeUhrzeit_03;
        }

        /// <summary>
        /// Uses the same three-field rule against the row type, without the reference check, since
        /// the objects differ in type.
        /// </summary>
        public bool Equals(tEvrara301SegmentSTA other)
        {
            if (other is null)
            {
                return false;
            }

            return Standortnummer_01 == other.Standortnummer_01 &&
                StandortEnde_02 == other.StandortEnde_02 &&
                StandortEndeUhrzeit_03 == other.StandortEndeUhrzeit_03;
        }

        /// <summary>
        /// Null or an unrelated type fails both casts and yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                Equals(obj as STA) ||
                Equals(obj as tEvrara301SegmentSTA);
        }
    }
}
