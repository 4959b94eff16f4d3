/*
 * Maps nine message kinds onto Entity Framework entity classes, each built on the shared base
 * message table and listing the segment records it is made of. A single segment is reached through
 * a Guid key plus a navigation property, joined by a ForeignKey attribute. A non-nullable key with
 * Required makes the segment mandatory, while Guid? with a nullable navigation makes it optional.
 * A repeating segment is a List navigation with no key on the message side, so by convention the
 * segment rows point back to their message. Every class references an FKT segment and an FHL list,
 * but the same segment type can be mandatory in one message and optional in another, or single in
 * one and repeated in another.
 */
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables._301.Messages
{
    /// <summary>
    /// Each ForeignKey string names a navigation property on the same class. Renaming FKT, INV, NAD
    /// or STA without changing the matching string leaves EF unable to build the model.
    /// </summary>
    public class tEvrara301KHIN : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        /// <summary>
        /// virtual lets EF substitute a lazy-loading proxy when that feature is turned on. Without
        /// it the navigation is filled only when loaded explicitly or through Include.
        /// </summary>
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        /// <summary>
        /// STA is optional here: a null StaSegmentId means there is no STA row, and the nullable
        /// navigation then stays null.
        /// </summary>
        [ForeignKey("STA")]
        public Guid? StaSegmentId { get; set; }
        public virtual tEvrara301SegmentSTA? STA { get; set; }

        /// <summary>
        /// Neither list is initialised, so on a new instance both are null until assigned or
        /// loaded. Code that builds a message has to create them before adding segments.
        /// </summary>
        public virtual List<tEvrara301SegmentIFA> IFAs { get; set; } 
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; } 
    }

    public class tEvrara301KOUB : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        /// <summary>
        /// KOUB leaves CUX optional, unlike RECH, SAMU, ZAAO and ZGUT, where the same segment is
        /// required.
        /// </summary>
        [ForeignKey("CUX")]
        public Guid? CuxSegmentId { get; set; }
        public virtual tEvrara301SegmentCUX? CUX { get; set; }

        /// <summary>
        /// KOS is required and single, so each KOUB row points to exactly one KOS segment.
        /// </summary>
        [ForeignKey("KOS"), Required]
        public Guid KosSegmentId { get; set; }
        public virtual tEvrara301SegmentKOS KOS { get; set; }

        public virtual List<tEvrara301SegmentTXT> TXTs { get; set; }
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }

    /// <summary>
    /// This is the smallest shape among the messages that carry INV: only the three shared required
    /// segments plus a TXT list and an FHL list.
    /// </summary>
    public class tEvrara301MBEG : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        public virtual List<tEvrara301SegmentTXT> TXTs { get; set; }
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }

    }

    /// <summary>
    /// RECH carries STA as a list, while KHIN holds at most one STA. The same segment type is
    /// therefore mapped one-to-many here and as an optional single reference there.
    /// </summary>
    public class tEvrara301RECH : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        public virtual List<tEvrara301SegmentSTA> STAs { get; set; }

        /// <summary>
        /// CUX and REC are both mandatory here, and ZLG is the only optional single segment.
        /// </summary>
        [ForeignKey("CUX"), Required]
        public Guid CuxSegmentId { get; set; }
        public virtual tEvrara301SegmentCUX CUX { get; set; }

        [ForeignKey("REC"), Required]
        public Guid RecSegmentId { get; set; }
        public virtual tEvrara301SegmentREC REC { get; set; }

        [ForeignKey("ZLG")]
        public Guid? ZlgSegmentId { get; set; }
        public virtual tEvrara301SegmentZLG? ZLG { get; set; }

        /// <summary>
        /// FAB repeats here, but in VERL it is a single optional segment.
        /// </summary>
        public virtual List<tEvrara301SegmentFAB> FABs { get; set; }
        public virtual List<tEvrara301SegmentENT> ENTs { get; set; }
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }

    /// <summary>
    /// SAMU is the only message without INV and NAD. Besides FKT it requires CUX and UWD, and it
    /// groups RED and REL segments in lists.
    /// </summary>
    public class tEvrara301SAMU : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("CUX"), Required]
        public Guid CuxSegmentId { get; set; } 
        public virtual tEvrara301SegmentCUX CUX { get; set; }

        public virtual List<tEvrara301SegmentRED> REDs { get; set; }
        public virtual List<tEvrara301SegmentREL> RELs { get; set; }

        [ForeignKey("UWD"), Required]
        public Guid UwdSegmentId { get; set; }
        public virtual tEvrara301SegmentUWD UWD { get; set; }

        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }

    public class tEvrara301VERL : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        /// <summary>
        /// DPV and FAB are the optional single segments of VERL, while DAU is mandatory.
        /// </summary>
        [ForeignKey("DPV")]
        public Guid? DpvSegmentId { get; set; }
        public virtual tEvrara301SegmentDPV? DPV { get; set; }

        /// <summary>
        /// The attribute, not the property name, binds DAUSegmentId to DAU. Its capitalisation
        /// differs from the other key properties without affecting the relationship, though under
        /// default conventions it does set the column name.
        /// </summary>
        [ForeignKey("DAU"), Required]
        public Guid DAUSegmentId { get; set; }
        public virtual tEvrara301SegmentDAU DAU { get; set; }

        [ForeignKey("FAB")]
        public Guid? FabSegmentId { get; set; }
        public virtual tEvrara301SegmentFAB? FAB { get; set; }

        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }

    /// <summary>
    /// ZAAO requires both REC and ZPR, as ZAHL does. Unlike ZAHL it also requires CUX and adds ENA
    /// and EZV lists.
    /// </summary>
    public class tEvrara301ZAAO : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        [ForeignKey("CUX"), Required]
        public Guid CuxSegmentId { get; set; }
        public virtual tEvrara301SegmentCUX CUX { get; set; }

        [ForeignKey("REC"), Required]
        public Guid RecSegmentId { get; set; }
        public virtual tEvrara301SegmentREC REC { get; set; }

        [ForeignKey("ZPR"), Required]
        public Guid ZprSegmentId { get; set; }
        public virtual tEvrara301SegmentZPR ZPR { get; set; }

        [ForeignKey("ZLG")]
        public Guid? ZlgSegmentId { get; set; }
        public virtual tEvrara301SegmentZLG? ZLG { get; set; }

        /// <summary>
        /// ENA and EZV lists appear only on this message.
        /// </summary>
        public virtual List<tEvrara301SegmentENA> ENAs { get; set; }
        public virtual List<tEvrara301SegmentEZV> EZVs { get; set; }
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }

    }

    public class tEvrara301ZAHL : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        [ForeignKey("CUX")]
        public Guid? CuxSegmentId { get; set; }
        public virtual tEvrara301SegmentCUX? CUX { get; set; }

        [ForeignKey("REC"), Required]
        public Guid RecSegmentId { get; set; }
        public virtual tEvrara301SegmentREC REC { get; set; }

        [ForeignKey("ZLG")]
        public Guid? ZlgSegmentId { get; set; }
        public virtual tEvrara301SegmentZLG? ZLG { get; set; }

        [ForeignKey("ZPR"), Required]
        public Guid ZprSegmentId { get; set; }
        public virtual tEvrara301SegmentZPR ZPR { get; set; }

        /// <summary>
        /// ENT segments repeat here, as they do on RECH.
        /// </summary>
        public virtual List<tEvrara301SegmentENT> ENTs { get; set; }
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }

    /// <summary>
    /// ZGUT holds a single mandatory RED, while SAMU keeps RED segments as a list.
    /// </summary>
    public class tEvrara301ZGUT : tEvrara301AbstractMessageTable
    {
        [ForeignKey("FKT"), Required]
        public Guid FktSegmentId { get; set; }
        public virtual tEvrara301SegmentFKT FKT { get; set; }

        [ForeignKey("INV"), Required]
        public Guid InvSegmentId { get; set; }
        public virtual tEvrara301SegmentINV INV { get; set; }

        [ForeignKey("NAD"), Required]
        public Guid NadSegmentId { get; set; }
        public virtual tEvrara301SegmentNAD NAD { get; set; }

        [ForeignKey("CUX"), Required]
        public Guid CuxSegmentId { get; set; }
        public virtual tEvrara301SegmentCUX CUX { get; set; }

        [ForeignKey("RED"), Required]
        public Guid RedSegmentId { get; set; }
        public virtual tEvrara301SegmentRED RED { get; set; }

        /// <summary>
        /// tEvrara301SegmentFHL is the collection target of all nine classes, so a change to that
        /// type affects every message mapping.
        /// </summary>
        public virtual List<tEvrara301SegmentFHL> FHLs { get; set; }
    }
}
