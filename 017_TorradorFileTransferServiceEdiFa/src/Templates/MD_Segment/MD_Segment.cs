/*
 * Declares EDIFACT segment models for EdiFabric, one class per segment tag. On each class, the
 * Pos, DataElement, StringLength and Required attributes set element order, data element type,
 * length limits and mandatory elements. Every class derives from EdiSegmentBaseSegment,
 * parameterised with itself and a matching entity type from the 301 segment tables, which is also
 * the target of mappings such as FHL's DtoToEntityProjection. FHL uses that projection to split
 * its date/time composite into two entity members. FHL, IBE and LEI also implement IEquatable
 * against both themselves and their entity, and route Equals(object) to whichever overload fits,
 * so a segment can be compared to a stored row field by field.
 */
using System;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi;
using AutoMapper;
namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment {
	/// <summary>
	/// FHL segment with nine elements. Element 7 is the S004 composite, which the entity holds as
	/// two separate members, hence the custom projection and the entity-side Equals that compares
	/// its parts one by one.
	/// </summary>
	[Serializable]
	[Segment("FHL")]
    public  class FHL: EdiSegmentBaseSegment<FHL,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFHL>,IEquatable<FHL>,IEquatable<Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFHL> {

		/// <summary>
		/// Pos values fix the order in which elements appear in the segment, so changing one
		/// reorders the segment's layout.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("9910",Type=typeof(EDIFACT_AN))]
		[StringLength(3)]
		public string Segment_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("9911",Type=typeof(EDIFACT_AN))]
		[StringLength(3)]
		public string Segmentposition_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("9912",Type=typeof(EDIFACT_AN))]
		[StringLength(2)]
		public string Feldposition_03 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(4)]
		[DataElement("9913",Type=typeof(EDIFACT_AN))]
		[StringLength(70)]
		public string Text_04 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(5)]
		[DataElement("9914",Type=typeof(EDIFACT_AN))]
		[StringLength(5)]
		public string Fehlercode_05 {get;set;}

		/// <summary>
		/// The two-argument StringLength sets a minimum and maximum, here 1 to 14 characters,
		/// whereas the elements above use the single-argument form.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(6)]
		[DataElement("0026",Type=typeof(EDIFACT_AN))]
		[StringLength(1,14)]
		public string Anwendungsreferenz_06 {get;set;}

		/// <summary>
		/// Composite element with no DataElement or StringLength here; its own class carries those
		/// rules. Its Date_1 and Time_2 parts are read by the projection and by the entity
		/// comparison below.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(7)]
		public S004 DatumUhrzeitDerErstellung_07 {get; set;}

		[EdiFabric.Core.Annotations.Edi.Pos(8)]
		[DataElement("0062",Type=typeof(EDIFACT_AN))]
		[StringLength(1,14)]
		public string Nachrichtenreferenznummer_08 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(9)]
		[DataElement("0020",Type=typeof(EDIFACT_AN))]
		[StringLength(1,14)]
		public string Datenaustauschreferenz_09 {get;set;}

		/// <summary>
		/// Configures the AutoMapper map from this segment to its entity. Members with matching
		/// names are left to AutoMapper's name-based convention. Only the creation date and time
		/// are set explicitly, because the entity has no S004 member and instead takes Date_1 into
		/// DatumDerErstellung_07 and Time_2 into UhrzeitDerErstellung_07.
		/// </summary>
		protected internal override Action<IMappingExpression<FHL, Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFHL>> DtoToEntityProjection
        {
            get
            {
                return opt =>
                {
                		opt.ForMember(d => d.DatumDerErstellung_07, o => o.MapFrom(s => s.DatumUhrzeitDerErstellung_07.Date_1 ));
		opt.ForMember(d => d.UhrzeitDerErstellung_07, o => o.MapFrom(s => s.DatumUhrzeitDerErstellung_07.Time_2 ));
		
                };
            }
        }

		/// <summary>
		/// Compares this segment with a stored entity. The eight string elements use the same
		/// null-aware rule as Equals(FHL). The composite is matched part by part: an absent S004
		/// equals an entity whose date and time are both null, and a present one needs Date_1 to
		/// equal DatumDerErstellung_07 and Time_2 to equal UhrzeitDerErstellung_07.
		/// </summary>
		public bool Equals(Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFHL other)
		{
			if (other == null) return false;
			// Since && binds tighter than ||, each clause reads (both null) or (this non-null and
			// Equals the other). Example: Segment_01 "ABC" against an entity value "ABC" passes.
			// Null against "ABC" fails both halves. "ABC" against null fails because string
			// Equals(null) is false.
			return (Segment_01 == null && other.Segment_01 == null || Segment_01 != null && Segment_01.Equals(other.Segment_01)) && (Segmentposition_02 == null && other.Segmentposition_02 == null || Segmentposition_02 != null && Segmentposition_02.Equals(other.Segmentposition_02)) && (Feldposition_03 == null && other.Feldposition_03 == null || Feldposition_03 != null && Feldposition_03.Equals(other.Feldposition_03)) && (Text_04 == null && other.Text_04 == null || Text_04 != null && Text_04.Equals(other.Text_04)) && (Fehlercode_05 == null && other.Fehlercode_05 == null || Fehlercode_05 != null && Fehlercode_05.Equals(other.Fehlercode_05)) && (Anwendungsreferenz_06 == null && other.Anwendungsreferenz_06 == null || Anwendungsreferenz_06 != null && Anwendungsreferenz_06.Equals(other.Anwendungsreferenz_06)) && ((DatumUhrzeitDerErstellung_07 == null && other.DatumDerErstellung_07 == null && other.UhrzeitDerErstellung_07 == null) || ( DatumUhrzeitDerErstellung_07 != null  && DatumUhrzeitDerErstellung_07.Date_1.Equals(other.DatumDerErstellung_07) && DatumUhrzeitDerErstellung_07.Time_2.Equals(other.UhrzeitDerErstellung_07))) && (Nachrichtenreferenznummer_08 == null && other.Nachrichtenreferenznummer_08 == null || Nachrichtenreferenznummer_08 != null && Nachrichtenreferenznummer_08.Equals(other.Nachrichtenreferenznummer_08)) && (Datenaustauschreferenz_09 == null && other.Datenaustauschreferenz_09 == null || Datenaustauschreferenz_09 != null && Datenaustauschreferenz_09.Equals(other.Datenaustauschreferenz_09));
		}

		/// <summary>
		/// Segment-to-segment comparison with the same per-element rule, except that the composite
		/// is compared as a whole through S004's own Equals rather than by its parts.
		/// </summary>
		public bool Equals(FHL other)
		{
			if (other == null) return false;
			// For the composite, both null counts as equal; otherwise this side must be non-null
			// and S004.Equals decides, so null here against a set value on the other side is
			// unequal.
			return (Segment_01 == null && other.Segment_01 == null || Segment_01 != null && Segment_01.Equals(other.Segment_01)) && (Segmentposition_02 == null && other.Segmentposition_02 == null || Segmentposition_02 != null && Segmentposition_02.Equals(other.Segmentposition_02)) && (Feldposition_03 == null && other.Feldposition_03 == null || Feldposition_03 != null && Feldposition_03.Equals(other.Feldposition_03)) && (Text_04 == null && other.Text_04 == null || Text_04 != null && Text_04.Equals(other.Text_04)) && (Fehlercode_05 == null && other.Fehlercode_05 == null || Fehlercode_05 != null && Fehlercode_05.Equals(other.Fehlercode_05)) && (Anwendungsreferenz_06 == null && other.Anwendungsreferenz_06 == null || Anwendungsreferenz_06 != null && Anwendungsreferenz_06.Equals(other.Anwendungsreferenz_06)) && ((DatumUhrzeitDerErstellung_07 == null && other.DatumUhrzeitDerErstellung_07 == null) || ( DatumUhrzeitDerErstellung_07 != null  && DatumUhrzeitDerErstellung_07.Equals(other.DatumUhrzeitDerErstellung_07))) && (Nachrichtenreferenznummer_08 == null && other.Nachrichtenreferenznummer_08 == null || Nachrichtenreferenznummer_08 != null && Nachrichtenreferenznummer_08.Equals(other.Nachrichtenreferenznummer_08)) && (Datenaustauschreferenz_09 == null && other.Datenaustauschreferenz_09 == null || Datenaustauschreferenz_09 != null && Datenaustauschreferenz_09.Equals(other.Datenaustauschreferenz_09));
		}

		/// <summary>
		/// Dispatches on the runtime type: another FHL goes to Equals(FHL) and an entity goes to
		/// the entity overload. Anything else, including null (both as casts then yield null),
		/// returns false.
		/// </summary>
		public  override bool Equals(object obj)
		{
			var segment = obj as FHL;
			if (segment != null) return Equals(segment);
			var entity = obj as Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFHL;
			if (entity != null) return Equals(entity);
			return false;
		}
	}

	/// <summary>
	/// FKT segment with four mandatory elements and no custom projection or equality members, so it
	/// relies entirely on the base type for those.
	/// </summary>
	[Serializable]
	[Segment("FKT")]
    public  class FKT: EdiSegmentBaseSegment<FKT,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentFKT> {

		/// <summary>
		/// FKT's elements take EDIFACT_AN from the project's D96A templates namespace, unlike FHL's
		/// unqualified EDIFACT_AN. Keep the qualification when editing, since the two names can
		/// resolve to different types.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("1004",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(2)]
		[Required]
		public string Verarbeitungskennzeichen_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("1005",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(2)]
		[Required]
		public string LaufendeNummerGeschaeftsvorfall_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("1006",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(9)]
		[Required]
		public string IkAbsender_03 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(4)]
		[DataElement("1007",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(9)]
		[Required]
		public string IkEmpfaenger_04 {get;set;}
	}

	/// <summary>
	/// IBE segment with four mandatory elements and value equality against itself and its entity.
	/// </summary>
	[Serializable]
	[Segment("IBE")]
    public  class IBE: EdiSegmentBaseSegment<IBE,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIBE>,IEquatable<IBE>,IEquatable<Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIBE> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("6004",Type=typeof(EDIFACT_AN))]
		[StringLength(10)]
		[Required]
		public string IDMeldebestaetigung_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("6005",Type=typeof(EDIFACT_AN))]
		[StringLength(1,512)]
		[Required]
		public string HashString_02 {get;set;}

		/// <summary>
		/// Declared as int rather than string, so unlike every other element in this file it cannot
		/// be null; a segment built without setting it holds 0.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("6006",Type=typeof(EDIFACT_N))]
		[Required]
		public int Produktzuordnung_03 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(4)]
		[DataElement("6007",Type=typeof(EDIFACT_AN))]
		[StringLength(64)]
		[Required]
		public string Hashwert_04 {get;set;}

		/// <summary>
		/// Compares the four elements with ==, which for strings is value equality and treats two
		/// nulls as equal, so no separate null branches are needed as in FHL.
		/// </summary>
		public  bool Equals(IBE other) {
			if (other == null) return false;
			// The same instance is equal to itself without reading any element.
			if (ReferenceEquals(this, other)) return true;
			return IDMeldebestaetigung_01 == other.IDMeldebestaetigung_01 && HashString_02 == other.HashString_02 && Produktzuordnung_03 == other.Produktzuordnung_03 && Hashwert_04 == other.Hashwert_04;
		}

		/// <summary>
		/// Same four comparisons against the entity's like-named members; there is no reference
		/// shortcut because the two types differ.
		/// </summary>
		public bool Equals(Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIBE other)
		{
			if (other == null) return false;
			return IDMeldebestaetigung_01 == other.IDMeldebestaetigung_01 && HashString_02 == other.HashString_02 && Produktzuordnung_03 == other.Produktzuordnung_03 && Hashwert_04 == other.Hashwert_04;
		}

		/// <summary>
		/// Same dispatch as FHL's Equals(object): IBE first, then its entity, otherwise false.
		/// </summary>
		public  override bool Equals(object obj)
		{
			var segment = obj as IBE;
			if (segment != null) return Equals(segment);
			var entity = obj as Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIBE;
			if (entity != null) return Equals(entity);
			return false;
		}
	}

	/// <summary>
	/// IFA segment with two mandatory elements and an optional third. All three are plain
	/// EDIFACT_AN strings, so date-like content is not parsed here.
	/// </summary>
	[Serializable]
	[Segment("IFA")]
    public  class IFA: EdiSegmentBaseSegment<IFA,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIFA> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("8310",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		[Required]
		public string Aufnahmetag_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("8311",Type=typeof(EDIFACT_AN))]
		[StringLength(5)]
		[Required]
		public string ArtDerInformation_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("8312",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		public string DatumErklaerung_03 {get;set;}
	}

	/// <summary>
	/// IFT segment with a single mandatory free-text element of 1 to 256 characters.
	/// </summary>
	[Serializable]
	[Segment("IFT")]
    public  class IFT: EdiSegmentBaseSegment<IFT,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentIFT> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("8320",Type=typeof(EDIFACT_AN))]
		[StringLength(1,256)]
		[Required]
		public string Informationstext_01 {get;set;}
	}

	/// <summary>
	/// INV segment with eleven elements, of which only FallNummer_06 is marked Required. Like FKT,
	/// it uses the D96A EDIFACT_AN type for its alphanumeric elements.
	/// </summary>
	[Serializable]
	[Segment("INV")]
    public  class INV: EdiSegmentBaseSegment<INV,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentINV> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("1010",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(1,12)]
		public string KrankenversichertenNr_01 {get;set;}

		/// <summary>
		/// Typed as EDIFACT_N but held in a string of length 1, so the numeric rule comes from the
		/// DataElement type, not from the property type.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("1011",Type=typeof(EDIFACT_N))]
		[StringLength(1)]
		public string Versichertenart_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("1012",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(2)]
		public string BesondererPersonenkreis_03 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(4)]
		[DataElement("1013",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(2)]
		public string DMP_Teilnahme_04 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(5)]
		[DataElement("1014",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(4)]
		public string GueltigkeitVersichertenkarte_05 {get;set;}

		/// <summary>
		/// The length range allows 0 characters, so it is the Required attribute, not StringLength,
		/// that marks this element as mandatory.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(6)]
		[DataElement("1015",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(0,15)]
		[Required]
		public string FallNummer_06 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(7)]
		[DataElement("1016",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(0,17)]
		public string FallNummerKrankenkasse_07 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(8)]
		[DataElement("1017",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(0,8)]
		public string AktenzeichenKrankenkasse_08 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(9)]
		[DataElement("1018",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(8)]
		public string BeginnsVersicherungsschutzes_09 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(10)]
		[DataElement("1019",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(0,25)]
		public string Vertragskennzeichen_10 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(11)]
		[DataElement("1020",Type=typeof(Torrador.FileTransfer.Service.EdiFact.Templates.D96A.EDIFACT_AN))]
		[StringLength(11)]
		public string Vertragsnummer_11 {get;set;}
	}

	/// <summary>
	/// KOS segment with a mandatory date and marker, an optional from/to range, and two numeric
	/// elements kept as strings.
	/// </summary>
	[Serializable]
	[Segment("KOS")]
    public  class KOS: EdiSegmentBaseSegment<KOS,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentKOS> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("7020",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		[Required]
		public string DatumDerKostenuebernahme_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("7021",Type=typeof(EDIFACT_AN))]
		[StringLength(1,4)]
		[Required]
		public string MerkmalKostenuebernahme_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("7022",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		public string KostenuebernahmeAb_03 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(4)]
		[DataElement("7023",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		public string KostenuebernahmeBis_04 {get;set;}

		/// <summary>
		/// Numeric elements are stored as strings here and below, with length ranges of 1 to 2 and
		/// 1 to 6 characters.
		/// </summary>
		[EdiFabric.Core.Annotations.Edi.Pos(5)]
		[DataElement("7024",Type=typeof(EDIFACT_N))]
		[StringLength(1,2)]
		public string Zuzahlungstage_05 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(6)]
		[DataElement("7025",Type=typeof(EDIFACT_N))]
		[StringLength(1,6)]
		public string HoechstbetragJeTag_06 {get;set;}
	}

	/// <summary>
	/// LEI segment with two mandatory elements and an optional day, with equality built the same
	/// way as in IBE.
	/// </summary>
	[Serializable]
	[Segment("LEI")]
    public  class LEI: EdiSegmentBaseSegment<LEI,Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentLEI>,IEquatable<LEI>,IEquatable<Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentLEI> {

		[EdiFabric.Core.Annotations.Edi.Pos(1)]
		[DataElement("5650",Type=typeof(EDIFACT_AN))]
		[StringLength(2)]
		[Required]
		public string Leistungsart_01 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(2)]
		[DataElement("5651",Type=typeof(EDIFACT_AN))]
		[StringLength(1,20)]
		[Required]
		public string Leistungsschluessel_02 {get;set;}

		[EdiFabric.Core.Annotations.Edi.Pos(3)]
		[DataElement("5652",Type=typeof(EDIFACT_AN))]
		[StringLength(8)]
		public string Leistungstag_03 {get;set;}

		/// <summary>
		/// Uses string ==, so null matches null. Because Leistungstag_03 is optional, two LEIs
		/// without a day still compare equal when the other two elements match.
		/// </summary>
		public  bool Equals(LEI other) {
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return Leistungsart_01 == other.Leistungsart_01 && Leistungsschluessel_02 == other.Leistungsschluessel_02 && Leistungstag_03 == other.Leistungstag_03;
		}

		/// <summary>
		/// Entity comparison over the same three like-named members.
		/// </summary>
		public bool Equals(Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentLEI other)
		{
			if (other == null) return false;
			return Leistungsart_01 == other.Leistungsart_01 && Leistungsschluessel_02 == other.Leistungsschluessel_02 && Leistungstag_03 == other.Leistungstag_03;
		}

		/// <summary>
		/// Routes to the LEI or entity overload; any other object, or null, gives false.
		/// </summary>
		public  override bool Equals(object obj)
		{
			var segment = obj as LEI;
			if (segment != null) return Equals(segment);
			var entity = obj as Torrador.IXROVO.Database.Tables._301.Segments.tEvrara301SegmentLEI;
			if (entity != null) return Equals(entity);
			return false;
		}
	}
}
