/*
 * Describes the DPV segment, which carries the version strings of the ICD, OPS and AlphaID-SE
 * catalogues, each one to six characters long. Only the ICD version is required. The class
 * overrides nothing, so mapping to tEvrara301SegmentDPV comes entirely from the base class.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

/// <summary>
/// The versions are held as EDIFACT alphanumeric strings, and only their length is checked.
/// </summary>
[Serializable]
[Segment("DPV")]
public class DPV : EdiSegmentBaseSegment<DPV, tEvrara301SegmentDPV>
{
    /// <summary>
    /// ICD Version
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(1, 6)]
    [DataElement("1040", typeof(EDIFACT_AN))]
    [Pos(1)]
    public string IcdVersion_01 { get; set; }

    /// <summary>
    /// OPS Version
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 6)]
    [DataElement("1041", typeof(EDIFACT_AN))]
    [Pos(2)]
    public string OpsVersion_02 { get; set; }

    /// <summary>
    /// AlphaID-SE Version
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 6)]
    [DataElement("1042", typeof(EDIFACT_AN))]
    [Pos(3)]
    public string AlphaIdSeVersion_03 { get; set; }

}
