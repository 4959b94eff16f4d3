using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;

/// <summary>
/// Message for implementation specification to transfer valid articles master data from the manufacturer to the hospital pharmacy.
/// </summary>
[Serializable]
[Message("EDIFACT", "ZAAO")]
public class ZAAO : BaseMessage<ZAAO, tEvrara301ZAAO>
{
    /// <summary>
    /// Gets or sets the CUX segment (Währungsangaben) - see <see cref="MD_Segment.CUX"/>.
    /// </summary>
    [Required]
    [Pos(5)]
    [DataMember]
    public CUX CUX { get; set; }

    /// <summary>
    /// Gets or sets the REC segment (Receiverinformation der Apotheke vom Hersteller) - see <see cref="MD_Segment.REC"/>.
    /// </summary>
    [Required]
    [Pos(6)]
    [DataMember]
    public REC REC { get; set; }

    /// <summary>
    /// Gets or sets the ZPR segment (Datum der Preisanpassung) - see <see cref="MD_Segment.ZPR"/>.
    /// </summary>
    [Required]
    [Pos(7)]
    [DataMember]
    public ZPR ZPR { get; set; }

    /// <summary>
    /// Gets or sets the ZLG segment (Anschrift des Lieferanten an die Apotheken) - see <see cref="MD_Segment.ZLG"/>.
    /// </summary>
    [Pos(8)]
    [DataMember]
    public ZLG ZLG { get; set; }

    /// <summary>
    /// Gets or sets the ENA segment (Artikelnummern des Herstellers) - see <see cref="MD_Segment.ENA"/>.
    /// </summary>
    [Pos(9)]
    [DataMember]
    [ListCount(999)]
    public List<ENA> ENAs { get; set; }

    /// <summary>
    /// Gets or sets the EZV segment (NAR Bestandsdaten) - see <see cref="MD_Segment.EZV"/>.
    /// </summary>
    [Pos(10)]
    [DataMember]
    [ListCount(99)]
    public List<EZV> EZVs { get; set; }

    /// <summary>
    /// Gets or sets the FHL segment (Apothekenpflichtige Artikel) - see <see cref="MD_Segment.FHL"/>.
    /// </summary>
    [Pos(11)]
    [DataMember]
    [ListCount(200)]
    public List<FHL> FHLs { get; set; }

    /// <summary>
    /// Gets or sets the UNT segment.
    /// </summary>
    [Pos(12)]
    [DataMember]
    public override UNT UNT { get; set; }
}
