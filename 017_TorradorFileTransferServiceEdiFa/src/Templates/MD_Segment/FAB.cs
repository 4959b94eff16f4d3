/*
 * Holds one FAB segment of an EDIFACT message and maps it to and from the database row type
 * tEvrara301SegmentFAB through AutoMapper and the EdiFabric annotations. The two text elements are
 * plain properties. The seven nested values share two classes, DIAG and OPERATION, so each setter
 * stamps the assigned object with a type code naming the slot it fills. Mapping to a row runs in
 * two stages: the projection skips the nested members, and SetupRestOfEntity then maps each
 * non-null child on its own. The Equals overloads compare element by element against another
 * segment or a stored row.
 */
using System;
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Segments;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;

/// <summary>
/// The segment tag "FAB" and the PosAttribute numbers 1 to 9 fix the order in which EdiFabric reads
/// and writes the elements.
/// </summary>
[Serializable]
[SegmentAttribute("FAB", null, null)]
public class FAB : EdiSegmentBaseSegment<FAB, tEvrara301SegmentFAB>, IEquatable<FAB>, IEquatable<tEvrara301SegmentFAB>
{
    /// <summary>
    /// Required element of at most 4 alphanumeric characters, EDIFACT data element 3251.
    /// </summary>
    [PosAttribute(1)]
    [Required]
    [StringLength(4)]
    [DataElement("3251", typeof(EDIFACT_AN))]
    public string Fachabteilung_01 { get; set; }

    /// <summary>
    /// Backing field, so the setter can tag each assigned DIAG with its slot.
    /// </summary>
    private DIAG _diagnose02;
    [PosAttribute(2)]
    public DIAG Diagnose_02 
    { 
        get
        {
            return _diagnose02;
        }
        set
        {
            // The field is stored before the null check, so assigning null empties the slot and
            // stamps nothing.
            _diagnose02 = value;
            if (_diagnose02 != null)
            {
                // The stamp is written into the assigned object itself. If one DIAG instance is
                // put into two slots, it keeps the type of whichever slot was set last.
                _diagnose02.DiagnoseType = tEvrara301DiagnoseType.FAB_Diagnose_02;
            }
        }
    }

    private DIAG _sekundaerDiagnose03;
    [PosAttribute(3)]
    public DIAG SekundaerDiagnose_03 
    { 
        get
        {
            return _sekundaerDiagnose03;
        }
        set
        {
            _sekundaerDiagnose03 = value;
            if (_sekundaerDiagnose03 != null)
            {
                // Same tagging as Diagnose_02, with the code for the secondary diagnosis slot.
                _sekundaerDiagnose03.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnose_03;
            }
        }
    }

    private DIAG _zusatzschluesselDiagnose04;
    [PosAttribute(4)]
    public DIAG ZusatzschluesselDiagnose_04 
    { 
        get
        {
            return _zusatzschluesselDiagnose04;
        }
        set
        {
            _zusatzschluesselDiagnose04 = value;
            if (_zusatzschluesselDiagnose04 != null)
            {
                // Same tagging, with the code for the diagnosis supplementary-key slot.
                _zusatzschluesselDiagnose04.DiagnoseType = tEvrara301DiagnoseType.FAB_ZusatzschluesselDiagnose_04;
            }
        }
    }

    private DIAG _sekundaerDiagnoseZusatzschluessel05;
    [PosAttribute(5)]
    public DIAG SekundaerDiagnoseZusatzschluessel_05 
    { 
        get
        {
            return _sekundaerDiagnoseZusatzschluessel05;
        }
        set
        {
            _sekundaerDiagnoseZusatzschluessel05 = value;
            if (_sekundaerDiagnoseZusatzschluessel05 != null)
            {
                // Same tagging, with the code for the secondary diagnosis supplementary-key slot.
                _sekundaerDiagnoseZusatzschluessel05.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnoseZusatzschluessel_05;
            }
        }
    }

    /// <summary>
    /// Optional element of at most 8 alphanumeric characters, data element 3252. It is kept as text
    /// and never parsed as a date here.
    /// </summary>
    [PosAttribute(6)]
    [StringLength(8)]
    [DataElement("3252", typeof(EDIFACT_AN))]
    public string Operationstag_06 { get; set; }

    private OPERATION _operation07;
    [PosAttribute(7)]
    public OPERATION Operation_07 
    { 
        get
        {
            return _operation07;
        }
        set
        {
            _operation07 = value;
            if (_operation07 != null)
            {
                // OperationType does the same job for OPERATION that DiagnoseType does for DIAG:
                // it records which of the three operation slots this object fills.
                _operation07.OperationType = tEvrara301OperationType.FAB_Operation_07;
            }
        }
    }

    private OPERATION _zusatzschluessel1Operation08;
    [PosAttribute(8)]
    public OPERATION Zusatzschluessel1Operation_08 
    { 
        get
        {
            return _zusatzschluessel1Operation08;
        }
        set
        {
            _zusatzschluessel1Operation08 = value;
            if (_zusatzschluessel1Operation08 != null)
            {
                // Same tagging, with the code for the first supplementary-key operation slot.
                _zusatzschluessel1Operation08.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel1Operation_08;
            }
        }
    }

    private OPERATION _zusatzschluessel2Operation09;
    [PosAttribute(9)]
    public OPERATION Zusatzschluessel2Operation_09 
    { 
        get
        {
            return _zusatzschluessel2Operation09;
        }
        set
        {
            _zusatzschluessel2Operation09 = value;
            if (_zusatzschluessel2Operation09 != null)
            {
                // Same tagging, with the code for the second supplementary-key operation slot.
                _zusatzschluessel2Operation09.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel2Operation_09;
            }
        }
    }

    /// <summary>
    /// Strings use ==, which compares by value. For each nested slot, two nulls count as equal, and
    /// a null on this side against a value on the other gives false, because ?. yields null and
    /// null == true is false. With a value on this side, the answer comes from that class's own
    /// Equals.
    /// </summary>
    public bool Equals(FAB  other)
    {
        if (other == null) 
        {
            return false;
        }

        // Returns early when both references point to the same object, before any element is
        // compared.
        if (ReferenceEquals(this, other)) 
        {
            return true;
        }

        // All nine elements must match in position order; the first mismatch short-circuits the
        // rest.
        if (this.Fachabteilung_01 == other.Fachabteilung_01 
            && ((this.Diagnose_02 == null && other.Diagnose_02 == null) || (this.Diagnose_02?.Equals(other.Diagnose_02) == true))
            && ((this.SekundaerDiagnose_03 == null && other.SekundaerDiagnose_03 == null) || (this.SekundaerDiagnose_03?.Equals(other.SekundaerDiagnose_03) == true))
            && ((this.ZusatzschluesselDiagnose_04 == null && other.ZusatzschluesselDiagnose_04 == null) || (this.ZusatzschluesselDiagnose_04?.Equals(other.ZusatzschluesselDiagnose_04) == true))
            && ((this.SekundaerDiagnoseZusatzschluessel_05 == null && other.SekundaerDiagnoseZusatzschluessel_05 == null) || (this.SekundaerDiagnoseZusatzschluessel_05?.Equals(other.SekundaerDiagnoseZusatzschluessel_05) == true))
            && this.Operationstag_06 == other.Operationstag_06 
            && ((this.Operation_07 == null && other.Operation_07 == null) || (this.Operation_07?.Equals(other.Operation_07) == true))
            && ((this.Zusatzschluessel1Operation_08 == null && other.Zusatzschluessel1Operation_08 == null) || (this.Zusatzschluessel1Operation_08?.Equals(other.Zusatzschluessel1Operation_08) == true))
            && ((this.Zusatzschluessel2Operation_09 == null && other.Zusatzschluessel2Operation_09 == null) || (this.Zusatzschluessel2Operation_09?.Equals(other.Zusatzschluessel2Operation_09) == true))
            )
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// No ReferenceEquals step here, because a row object can never be the same instance as a
    /// segment.
    /// </summary>
    public bool Equals(tEvrara301SegmentFAB  other)
    {
        if (other == null) 
        {
            return false;
        }

        // Same element-by-element rules as the segment overload, but each nested value is compared
        // with the row's nested object.
        if (this.Fachabteilung_01 == other.Fachabteilung_01 
            && ((this.Diagnose_02 == null && other.Diagnose_02 == null) || (this.Diagnose_02?.Equals(other.Diagnose_02) == true))
            && ((this.SekundaerDiagnose_03 == null && other.SekundaerDiagnose_03 == null) || (this.SekundaerDiagnose_03?.Equals(other.SekundaerDiagnose_03) == true))
            && ((this.ZusatzschluesselDiagnose_04 == null && other.ZusatzschluesselDiagnose_04 == null) || (this.ZusatzschluesselDiagnose_04?.Equals(other.ZusatzschluesselDiagnose_04) == true))
            && ((this.SekundaerDiagnoseZusatzschluessel_05 == null && other.SekundaerDiagnoseZusatzschluessel_05 == null) || (this.SekundaerDiagnoseZusatzschluessel_05?.Equals(other.SekundaerDiagnoseZusatzschluessel_05) == true))
            && this.Operationstag_06 == other.Operationstag_06 
            && ((this.Operation_07 == null && other.Operation_07 == null) || (this.Operation_07?.Equals(other.Operation_07) == true))
            && ((this.Zusatzschluessel1Operation_08 == null && other.Zusatzschluessel1Operation_08 == null) || (this.Zusatzschluessel1Operation_08?.Equals(other.Zusatzschluessel1Operation_08) == true))
            && ((this.Zusatzschluessel2Operation_09 == null && other.Zusatzschluessel2Operation_09 == null) || (this.Zusatzschluessel2Operation_09?.Equals(other.Zusatzschluessel2Operation_09) == true))
            )
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Accepts either a FAB or a tEvrara301SegmentFAB, so a segment can be compared with a stored row
    /// through object.Equals. Any other type, or null, gives false.
    /// </summary>
    public override bool Equals(Object obj)
    {
        // A failed cast covers both null and a foreign type; the second cast then decides between
        // a row and false.
        var segment = obj as FAB;
        if (segment == null)
        {
            var entity = obj as tEvrara301SegmentFAB;
            return entity != null && Equals(entity);
        }
        return Equals(segment);
    }

    /// <summary>
    /// Returns the extra configuration AutoMapper applies to the segment-to-row map.
    /// </summary>
    protected override internal Action<IMappingExpression<FAB, tEvrara301SegmentFAB>> DtoToEntityProjection
    {
        get
        {
            return opts =>
            {
                //Prevent from creating/updating referenced objects
                opts.ForMember(dest => dest.Diagnose_02, opt => opt.Ignore());
                // Every nested member is skipped here, so the plain map copies only
                // Fachabteilung_01, Operationstag_06 and any other members that map by name.
                opts.ForMember(dest => dest.SekundaerDiagnose_03, opt => opt.Ignore());
                opts.ForMember(dest => dest.ZusatzschluesselDiagnose_04, opt => opt.Ignore());
                opts.ForMember(dest => dest.SekundaerDiagnoseZusatzschluessel_05, opt => opt.Ignore());
                opts.ForMember(dest => dest.Operation_07, opt => opt.Ignore());
                opts.ForMember(dest => dest.Zusatzschluessel1Operation_08, opt => opt.Ignore());
                opts.ForMember(dest => dest.Zusatzschluessel2Operation_09, opt => opt.Ignore());
            };
        }
    }

    /// <summary>
    /// Runs after the plain map has filled the row. It also writes ParentId into this segment's own
    /// child objects, so calling it changes the segment.
    /// </summary>
    public override tEvrara301SegmentFAB SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentFAB entity,
        IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
    {
        // A null child is skipped, and the projection also ignores that member. So a missing child
        // leaves whatever the row already holds in that slot.
        if (Diagnose_02 != null)
        {
            // ParentId gets whatever entity.Id holds at the time of the call. It is set before the
            // Map call, so the DIAG already carries the value when it is mapped.
            Diagnose_02.ParentId = entity.Id;
            // A new tEvrara301Diagnose is created from the DIAG and replaces any object the row
            // held in this slot.
            entity.Diagnose_02 = mapper.Map<DIAG, tEvrara301Diagnose>(Diagnose_02);            
        }
        if (SekundaerDiagnose_03 != null)
        {
            SekundaerDiagnose_03.ParentId = entity.Id;
            entity.SekundaerDiagnose_03 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnose_03);            
        }
        if (ZusatzschluesselDiagnose_04 != null)
        {
            ZusatzschluesselDiagnose_04.ParentId = entity.Id;
            entity.ZusatzschluesselDiagnose_04 = mapper.Map<DIAG, tEvrara301Diagnose>(ZusatzschluesselDiagnose_04);            
        }
        if (SekundaerDiagnoseZusatzschluessel_05 != null)
        {
            SekundaerDiagnoseZusatzschluessel_05.ParentId = entity.Id;
            entity.SekundaerDiagnoseZusatzschluessel_05 = mapper.Map<DIAG, tEvrara301Diagnose>(SekundaerDiagnoseZusatzschluessel_05);            
        }
        if (Operation_07 != null)
        {
            Operation_07.ParentId = entity.Id;
            // Operations follow the same pattern, mapped to tEvrara301Operation.
            entity.Operation_07 = mapper.Map<OPERATION, tEvrara301Operation>(Operation_07);            
        }
        if (Zusatzschluessel1Operation_08 != null)
        {
            Zusatzschluessel1Operation_08.ParentId = entity.Id;
            entity.Zusatzschluessel1Operation_08 = mapper.Map<OPERATION, tEvrara301Operation>(Zusatzschluessel1Operation_08);            
        }
        if (Zusatzschluessel2Operation_09 != null)
        {
            Zusatzschluessel2Operation_09.ParentId = entity.Id;
            entity.Zusatzschluessel2Operation_09 = mapper.Map<OPERATION, tEvrara301Operation>(Zusatzschluessel2Operation_09);            
        }

        // The base class finishes the row only after all nested objects have been attached, and
        // its result is returned to the caller.
        return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
    }
}
