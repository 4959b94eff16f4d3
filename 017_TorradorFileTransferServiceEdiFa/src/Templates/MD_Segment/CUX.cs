/*
 * Describes the CUX segment, whose only data element is a required three-character ISO 4217
 * currency code. The class overrides nothing, so conversion to tEvrara301SegmentCUX comes entirely
 * from the base class.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

[Serializable]
[Segment("CUX")]
public class CUX : EdiSegmentBaseSegment<CUX, tEvrara301SegmentCUX>
{
    /// <summary>
    /// Währung
    /// ISO 4217 Währungscode
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(3)]
    [DataElement("7010", typeof(EDIFACT_AN))]
    [Pos(1)]
    public string Waehrungskennzeichen_01 { get; set; }
}
