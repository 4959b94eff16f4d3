using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using AutoMapper;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// Repeating group that is headed by an ETL segment, followed by the NDG segments that belong
    /// to it.
    /// </summary>
    [GroupAttribute(typeof(ETL))]
    [System.SerializableAttribute()]
    public class ETL_NDG_Group : IEquatable<ETL_NDG_Group>
    {
        [PosAttribute(1)]
        [RequiredAttribute]
        [DataMember]
        public ETL ETL { get; set; }

        /// <summary>
        /// Up to 49 NDG segments can follow each ETL.
        /// </summary>
        [PosAttribute(2)]
        [ListCountAttribute(49)]
        [DataMember]
        public List<NDG> NDG { get; set; }

        /// <summary>
        /// The ETL row through the ETL segment map, with each NDG row under it through the NDG map.
        /// </summary>
        public tEvrara301SegmentETL MapToEntity(IRuntimeMapper mapper)
        {
            var etl = mapper.Map<ETL, tEvrara301SegmentETL>(ETL);
            etl.NDGs = NDG?.Select(ndg => mapper.Map<NDG, tEvrara301SegmentNDG>(ndg)).ToList();
            return etl;
        }

        #region IEquatable

        /// <summary>
        /// Two groups are equal when their ETL segments are equal and their NDG lists are both null
        /// or equal in order. A null ETL on this instance throws.
        /// </summary>
        public bool Equals(ETL_NDG_Group other)
        {
            //Check whether the compared object is null. 
            if (other is null)
                return false;

            //Check whether the compared object references the same data. 
            if (ReferenceEquals(this, other))
                return true;

            return ETL.Equals(other.ETL) && ((this.NDG == null && other.NDG == null) || (this.NDG != null && other.NDG != null && this.NDG.SequenceEqual(other.NDG)));

        }
        /// <summary>
        /// GetHashCode is not overridden alongside this method.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ETL_NDG_Group);
        }

        #endregion
    }
}
