using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;

/// <summary>
/// Message for implementation specification to transfer price changes of products from the manufacturer to the hospital pharmacy.
/// </summary>
[Serializable]
[Message("EDIFACT", "VERL")]
public class VERL : BaseMessage<VERL, tEvrara301VERL>
{
    /// <summary>
    /// Gets or sets the DPV segment (Abweichende private Heilmittelliste) - see <see cref="MD_Segment.DPV"/>.
    /// </summary>
    [Pos(5)]
    [DataMember]
    public DPV DPV { get; set; }

    /// <summary>
    /// Gets or sets the DAU segment (Angaben zum Urheber der Nachricht) - see <see cref="MD_Segment.DAU"/>.
    /// </summary>
    [Required]
    [Pos(6)]
    [DataMember]
    public DAU DAU { get; set; }

    /// <summary>
    /// Gets or sets the FAB segment (Anschrift des Apothekenlieferanten) - see <see cref="MD_Segment.FAB"/>.
    /// </summary>
    [Pos(7)]
    [DataMember]
    public FAB FAB { get; set; }

    /// <summary>
    /// Gets or sets the FHL segment (Apothekenpflichtige Artikel) - see <see cref="MD_Segment.FHL"/>.
    /// </summary>
    [Pos(8)]
    [DataMember]
    [ListCount(200)]
    public List<FHL> FHLs { get; set; }

    /// <summary>
    /// Gets or sets the UNT segment.
    /// </summary>
    [Pos(9)]
    [DataMember]
    public override UNT UNT { get; set; }
}
