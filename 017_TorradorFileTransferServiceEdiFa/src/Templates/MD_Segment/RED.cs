/*
 * Models the RED segment as eight positioned elements for one invoice, mapped to
 * tEvrara301SegmentRED through EdiSegmentBaseSegment. Its equality checks match a RED against
 * another RED or the stored entity using only four fields: the invoice number, the
 * GutschriftsRueckforderungs date, the GutschriftsRueckforderungs amount and Rechnungsart.
 */
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
	[Serializable()]
	[EdiFabric.Core.Annotations.Edi.Segment("RED")]
	public class RED : EdiSegmentBaseSegment<RED, tEvrara301SegmentRED>, IEquatable<RED>, IEquatable<tEvrara301SegmentRED>
	{
		/// <summary>
		/// Positions 1, 2, 3 and 5 are Required, and positions 4 and 6 to 8 are optional.
		/// </summary>
		[StringLength(minLength: 1, maxLength: 20)]
		[Required, Pos(1), DataElement("2560", typeof(EDIFACT_AN))]
		public string Rechnungsnummer_01 { get; set; }
		[StringLength(8)]
		[Required, Pos(2), DataElement("2561", typeof(EDIFACT_AN))]
		public string GutschriftsRueckforderungsdatum_02 { get; set; }
		/// <summary>
		/// Amounts use EDIFACT_N with up to 10 characters but stay strings, so equality compares
		/// text: 100 and 100.00 would not match.
		/// </summary>
		[StringLength(minLength: 1, maxLength: 10)]
		[Required, Pos(3), DataElement("2562", typeof(EDIFACT_N))]
		public string GutschriftsRueckforderungsbetrag_03 { get; set; }
		[StringLength(minLength: 1, maxLength: 20)]
		[Pos(4), DataElement("2563", typeof(EDIFACT_AN))]
		public string ReferenznummerDerKrankenkasse_04 { get; set; }
		[StringLength(2)]
		[Required, Pos(5), DataElement("2564", typeof(EDIFACT_AN))]
		public string? Rechnungsart_05 { get; set; }
		[StringLength(minLength: 1, maxLength: 10)]
		[Pos(6), DataElement("2565", typeof(EDIFACT_N))]
		public string? RechnungsbetragZurZahlungAngewiesen_06 { get; set; }
		[StringLength(minLength: 1, maxLength: 15)]
		[Pos(7), DataElement("2566", typeof(EDIFACT_AN))]
		public string? KHInternesKennzeichenDesVersicherten_07 { get; set; }
		[StringLength(9)]
		[Pos(8), DataElement("2567", typeof(EDIFACT_AN))]
		public string? IKDesKrankenhausesFuerZahlungsweg_08 { get; set; }

		#region Implementation of IEquatable<RED>, IEquatable<tEvrara301SegmentRED>
		/// <summary>
		/// Only the four Required fields take part, so two REDs that differ only in, for example,
		/// the reference number at position 4 compare equal.
		/// </summary>
		public bool Equals(RED? other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return Rechnungsnummer_01 == other.Rechnungsnummer_01 &&
				 GutschriftsRueckforderungsdatum_02 == other.GutschriftsRueckforderungsdatum_02 &&
				 GutschriftsRueckforderungsbetrag_03 == other.GutschriftsRueckforderungsbetrag_03 &&
				 Rechnungsart_05 == other.Rechnungsart_05;
		}

		/// <summary>
		/// Same four-field comparison against the entity, without the reference shortcut.
		/// </summary>
		public bool Equals(tEvrara301SegmentRED? other)
		{
			if (other == null)
				return false;

			return Rechnungsnummer_01 == other.Rechnungsnummer_01 &&
				 GutschriftsRueckforderungsdatum_02 == other.GutschriftsRueckforderungsdatum_02 &&
				 GutschriftsRueckforderungsbetrag_03 == other.GutschriftsRueckforderungsbetrag_03 &&
				 Rechnungsart_05 == other.Rechnungsart_05;
		}

		/// <summary>
		/// A null or unrelated object fails both as-casts and returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as RED) || Equals(obj as tEvrara301SegmentRED);
		}
		#endregion
	}
}
