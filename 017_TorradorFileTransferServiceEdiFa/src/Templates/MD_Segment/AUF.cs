using AutoMapper;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

/// <summary>
/// Each property maps an element of the AUF segment in Pos order; StringLength(n) means exactly n
/// characters, while StringLength(1, n) allows 1 to n.
/// </summary>
[Serializable]
[Segment("AUF")]
public class AUF : EdiSegmentBaseSegment<AUF, tEvrara301SegmentAUF>
{
    /// <summary>
    /// Aufnahmetag
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(8)]
    [DataElement("1080", typeof(EDIFACT_AN))]
    [Pos(1)]
    public string Aufnahmetag_01 { get; set; }

    /// <summary>
    /// Aufnahmeuhrzeit
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(4)]
    [DataElement("1081", typeof(EDIFACT_AN))]
    [Pos(2)]
    public string Aufnahmeuhrzeit_02 { get; set; }

    /// <summary>
    /// Aufnahmegrund
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(4)]
    [DataElement("1082", typeof(EDIFACT_AN))]
    [Pos(3)]
    public string Aufnahmegrund_03 { get; set; }

    /// <summary>
    /// Organisationseinheit, (Fachabteilung nach §301-Vereinbarung)
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [Required]
    [StringLength(4)]
    [DataElement("1083", typeof(EDIFACT_AN))]
    [Pos(4)]
    public string Fachabteilung_04 { get; set; }

    /// <summary>
    /// Voraussichtliche Dauer der Krankenhausbehandlung
    /// </summary>
    /// <valuedescription>Tag(e)</valuedescription>
    [Required]
    [StringLength(8)]
    [DataElement("1084", typeof(EDIFACT_AN))]
    [Pos(5)]
    public string VoraussichtlicheDauerDerKHBehandlung_05 { get; set; }

    /// <summary>
    /// Einweisender Krankenhausarzt
    /// Arztnummer
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 9)]
    [DataElement("1085", typeof(EDIFACT_AN))]
    [Pos(6)]
    public string ArztnummerDesEinweisendenArztes_06 { get; set; }

    /// <summary>
    /// Einweisender Arzt
    /// Betriebsstättennummer des einweisenden Arztes
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 9)]
    [DataElement("1086", typeof(EDIFACT_AN))]
    [Pos(7)]
    public string BetriebstaettennummerDesEinweisendenArztes_07 { get; set; }

    /// <summary>
    /// IK des veranlassenden Krankenhauses
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(9)]
    [DataElement("1087", typeof(EDIFACT_AN))]
    [Pos(8)]
    public string IKDesVeranlassendenKrankenhauses_08 { get; set; }

    /// <summary>
    /// Veranlassende Stelle bei Notfallaufnahme
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 30)]
    [DataElement("1088", typeof(EDIFACT_AN))]
    [Pos(9)]
    public string VeranlassendeStelleBeiNotfallaufnahme_09 { get; set; }

    /// <summary>
    /// Veranlassender Zahnarzt
    /// Zahnarztnummer
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 9)]
    [DataElement("1089", typeof(EDIFACT_AN))]
    [Pos(10)]
    public string ZahnarztnummerDesEinweisendenZahnarztes_10 { get; set; }

    /// <summary>
    /// Aufnahmegewicht
    /// </summary>
    /// <valuedescription>Not specified.</valuedescription>
    [StringLength(1, 5)]
    [DataElement("1090", typeof(EDIFACT_N))]
    [Pos(11)]
    public string Aufnahmegewicht_11 { get; set; }

}
