/*
 * Holds the six data elements of the EZV segment as EdiFabric-annotated strings, with positions 1,
 * 2 and 4 required. The generic base binds the class to the tEvrara301SegmentEZV entity. Its
 * equality overloads compare every position against another EZV or against that entity, and the
 * object overload picks between them by runtime type.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    [Serializable]
    [Segment($"{nameof(EZV)}")] 
    public class EZV:
        EdiSegmentBaseSegment<EZV, tEvrara301SegmentEZV>,
        IEquatable<EZV>,
        IEquatable<tEvrara301SegmentEZV>
    {
        /// <summary>
        /// Einzelvergütung
        /// </summary>
        [Required]
        [Pos(1)]
        [DataElement("5405", typeof(EDIFACT_N))]  
        [StringLength(1, 8)]
        public string Einzelverguetung_01 { get; set; }


        /// <summary>
        /// Einzelvergütung Erläuterung
        /// </summary>
        [Required]
        [Pos(2)]
        [DataElement("5406", typeof(EDIFACT_AN))]  
        [StringLength(2)]
        public string EinzelverguetungErlaeuterung_02 { get; set; }


        /// <summary>
        /// Einzelvergütung Textliche Erläuterung
        /// </summary>
        [Pos(3)]
        [DataElement("5408", typeof(EDIFACT_AN))]  
        [StringLength(1, 70)]
        public string EinzelverguetungTexterlaeuterung_03 { get; set; }


        /// <summary>
        /// Anzahl
        /// </summary>
        [Required]
        [Pos(4)]
        [DataElement("5409", typeof(EDIFACT_N))]  
        [StringLength(1, 3)]
        public string Anzahl_04 { get; set; }


        /// <summary>
        /// Tag der Behandlung
        /// </summary>
        [Pos(5)]
        [DataElement("5410", typeof(EDIFACT_AN))]  
        [StringLength(8)]
        public string TagDerBehandlung_05 { get; set; }


        /// <summary>
        /// Honorarsummenrelevanter Anteil
        /// </summary>
        [Pos(6)]
        [DataElement("5411", typeof(EDIFACT_N))]  
        [StringLength(1, 8)]
        public string HonorarsummenrelvanterAnteil_06 { get; set; }



        public bool Equals(EZV other)
        {
            // A null argument returns false.
            if (other == null) return false;
            // An instance always equals itself, which skips the field comparison.
            if (ReferenceEquals(this, other)) return true;

            // The first two fields use ?.Equals(...) == true, so a null there makes the result
            // false even when the other side is null too. Anzahl_04 is dereferenced directly and
            // needs a value. The other three fields use == and count two nulls as equal.
            return 
                Einzelverguetung_01?.Equals(other.Einzelverguetung_01) == true && 
                EinzelverguetungErlaeuterung_02?.Equals(other.EinzelverguetungErlaeuterung_02) == true && 
                EinzelverguetungTexterlaeuterung_03 == other.EinzelverguetungTexterlaeuterung_03 && 
                Anzahl_04.Equals(other.Anzahl_04) && 
                TagDerBehandlung_05 == other.TagDerBehandlung_05 && 
                HonorarsummenrelvanterAnteil_06 == other.HonorarsummenrelvanterAnteil_06;
        }


        public bool Equals(tEvrara301SegmentEZV other)
        {
            if (other == null) return false;
            // Applies the same per-field rules as the EZV overload to the entity's matching
            // properties, so an entity can be checked against a parsed segment.
            return 
                Einzelverguetung_01?.Equals(other.Einzelverguetung_01) == true && 
                EinzelverguetungErlaeuterung_02?.Equals(other.EinzelverguetungErlaeuterung_02) == true && 
                EinzelverguetungTexterlaeuterung_03 == other.EinzelverguetungTexterlaeuterung_03 && 
                Anzahl_04.Equals(other.Anzahl_04) && 
                TagDerBehandlung_05 == other.TagDerBehandlung_05 && 
                HonorarsummenrelvanterAnteil_06 == other.HonorarsummenrelvanterAnteil_06;
        }


        public override bool Equals(object obj)
        {
            // EZV and tEvrara301SegmentEZV go to the typed overloads; any other argument, null
            // included, is unequal.
            return obj switch
            {
                EZV segment => Equals(segment),
                tEvrara301SegmentEZV entity => Equals(entity),
                _ => false
            };
        }
    }
}
