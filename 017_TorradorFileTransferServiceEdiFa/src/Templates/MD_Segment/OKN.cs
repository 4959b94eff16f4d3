/*
 * Models the OKN segment, which carries a single Orpha identification number of one to six
 * alphanumeric characters and is tied to the tEvrara301SegmentOKN entity. The Equals overloads let
 * a parsed segment be compared with another OKN or directly with a stored entity. Both overloads
 * match on that number alone.
 */
using System;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    /// <summary>
    /// Referenzierung der Orphadaten
    /// </summary>
    [Serializable]
    [Segment("OKN")]
    public class OKN : EdiSegmentBaseSegment<OKN, tEvrara301SegmentOKN>,
		IEquatable<OKN>, IEquatable<tEvrara301SegmentOKN>
    {
        /// <summary>
        /// OrphaKennnummer
        /// </summary>
        [Required]
        [StringLength(1, 6)] 
        [DataElement("3110", typeof(EDIFACT_AN))]
        [Pos(1)]
        public string OrphaKennnummer_01 { get; set; }
        
        #region SEQUALITY
        public bool Equals(OKN other)
        {
            if (other == null)
            {
                return false;
            }
            // The same instance short-circuits to true before the number is compared.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static object.Equals treats two null numbers as equal.
            return Equals(OrphaKennnummer_01, other.OrphaKennnummer_01);

        }
    
        public bool Equals(tEvrara301SegmentOKN other)
        {
            if (other is null)
            {
                return false;
            }

            // Unlike the OKN overload, a null number never matches here, not even an entity whose
            // number is also null.
            return OrphaKennnummer_01?.Equals(other.OrphaKennnummer_01) ?? false;
        }
    
        public override bool Equals(object obj)
        {
            var other1 = (obj as OKN);
            // A stored tEvrara301SegmentOKN can be compared directly with a parsed segment. Null or
            // any other type yields false.
            var other2 = (obj as tEvrara301SegmentOKN);

            if ((other1 == null) && (other2 == null)) { return false; }
            else if (other1 != null) return this.Equals(other1);
            else return this.Equals(other2);
        }

        #endregion
    }
}
