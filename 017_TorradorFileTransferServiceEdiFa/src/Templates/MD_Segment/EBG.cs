/*
 * Models the EBG segment, which carries the single required element TagDerEntbindung_01 with a
 * length of 8, and compares it either with another EBG or with its stored tEvrara301SegmentEBG.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using System;
using System.Linq.Expressions;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using System.Collections.Concurrent;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// EBGEdiFabricEDIFACTsegment
    /// </summary>
    [Serializable]
    [Segment("EBG")]
    public class EBG : EdiSegmentBaseSegment<EBG, tEvrara301SegmentEBG>,
        IEquatable<EBG>,
        IEquatable<tEvrara301SegmentEBG>
    {
        /// <summary>
        /// TagDerEntbindung_01 (position 1, id 3130)
        /// </summary>
        [Pos(1)]
        [Required]
        [StringLength(8)]
        [DataElement("3130", typeof(EDIFACT_AN))]
        public string TagDerEntbindung_01 { get; set; }
        

        public bool Equals(EBG other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // object.Equals treats two nulls as equal and one null as unequal, so
            // TagDerEntbindung_01 needs no separate null check here.
            return
                object.Equals(TagDerEntbindung_01, other.TagDerEntbindung_01);
        }

        public bool Equals(tEvrara301SegmentEBG other)
        {
            if (other == null)
            {
                return false;
            }

            // Unlike Equals(EBG), this gives false whenever this side's TagDerEntbindung_01 is
            // null, because the null-conditional comparison then yields null rather than true.
            return
                TagDerEntbindung_01?.Equals(other.TagDerEntbindung_01) == true;
        }

        public override bool Equals(object obj)
        {
            return (obj is EBG i && Equals(i)) ||
                   (obj is tEvrara301SegmentEBG o && Equals(o)) ||
                   false;
        }
    }
}
