using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// ZKR, total amounts and their claimants
    /// </summary>
    /// <remarks>
    /// Segments
    ///     CUX-Segment (M 1) ...Basiswährung immer NW
    ///     RED-Segment (M 99999) ...Auftraggeber-/Datenempfängeren (SAMU)
    ///     REL-Segment (R 999) ...GrundInfo Auftraggeber-Datenempfängernummer (SAMU)
    ///     UWD-Segment (M 1) ...Summen bzw. Überweisungsträgernummern (SAMU)
    ///     FHL-Segment (CX 200) ...Fehlerliste (Rechnungs-Korrektur-Meldungen)
    /// </remarks>
    /// <remarks>
    ///     [Segment] CUX-Segment (M 1) (Basiswährung immer NW)
    ///     [Segment] RED-Segment (M 99999) UEbermittlung der Auftraggeber-/Datenempfängerinforamtionen in Schlüsselverfahren
    ///     [Segment] REL-Segment (C 999) Submittl. d. Auftrageber/Datenempröngernr. im Schlüsselverfahren
    ///     [Segment] UWD-Segment (M 1) Kassemsummen UW-Träger-Nummer (HKP CAESAR-Nummer)
    ///     [Segment] FHL-Segment (C 200) Fehlerliste (Rechnungs-Korrektur-Meldungen)
    ///     [Control segment] UNT-SAMU-Segment (M 1)
    /// </remarks>
    [Serializable]
    [EdiFabric.Core.Annotations.Edi.Message("EDIFACT", "SAMU")]
    public class SAMU : SimpleBaseMessage<SAMU, tEvrara301SAMU>
    {
        /// <summary>
        /// Gets or Sets CUX
        /// </summary>
        /// <remarks>
        ///     [M] CUX-Segment
        /// </remarks>
        [Required]
        [Pos(3)]
        [DataMember]
        public CUX CUX { get; set; }

        /// <summary>
        /// Gets or Sets REDs
        /// </summary>
        /// <remarks>
        ///     [M] 99999 RED-Segment
        /// </remarks>
        [Required]
        [Pos(4)]
        [ListCount(99999)]
        [DataMember]
        public List<RED> REDs { get; set; }

        /// <summary>
        /// Gets or Sets RELs
        /// </summary>
        /// <remarks>
        ///     [C] 999 REL-Segment
        /// </remarks>
        [ListCount(999)]
        [Pos(5)]
        [DataMember]
        public List<REL> RELs { get; set; }

        /// <summary>
        /// Gets or Sets UWD
        /// </summary>
        /// <remarks>
        ///     [M] UWD-Segment
        /// </remarks>
        [Required]
        [Pos(6)]
        [DataMember]
        public UWD UWD { get; set; }

        /// <summary>
        /// [C] 200 FHL-Segment
        /// </summary>
        [Pos(7)]
        [ListCount(200)]
        [DataMember]
        public List<FHL> FHLs { get; set; }

        /// <summary>
        /// [M] UNT-Segment (M 1)
        /// </summary>
        [Pos(8)]
        [DataMember]
        public override UNT UNT { get; set; }
    }
}
