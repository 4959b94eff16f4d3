/*
 * Models the three-element PVV segment, made up of Information, Rechnungsnummer and
 * Rechnungsdatum. It compares a PVV with another PVV or with the stored tEvrara301SegmentPVV by
 * those three strings.
 */
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Templates.D96A;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
	[Serializable()]
	[EdiFabric.Core.Annotations.Edi.Segment("PVV")]
	public class PVV : EdiSegmentBaseSegment<PVV, tEvrara301SegmentPVV>, IEquatable<PVV>, IEquatable<tEvrara301SegmentPVV>
	{
		/// <summary>
		/// All three elements are Required, and Pos fixes their order in the segment from 1 to 3.
		/// </summary>
		[Required]
		[StringLength(5)]
		[Pos(1), DataElement("1050", typeof(EDIFACT_AN))]
		public string Information_01 { get; set; }

		[Required]
		[StringLength(minLength: 1, maxLength: 20)]
		[Pos(2), DataElement("1051", typeof(EDIFACT_AN))]
		public string Rechnungsnummer_02 { get; set; }
		[Required]
		[StringLength(8)]
		[Pos(3), DataElement("1052", typeof(EDIFACT_AN))]
		public string Rechnungsdatum_03 { get; set; }

		#region Implementation of IEquatable<PVV>, IEquatable<tEvrara301SegmentPVV>
		public bool Equals(PVV? other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;

			return Information_01 == other.Information_01 &&
					 Rechnungsnummer_02 == other.Rechnungsnummer_02 &&
					 Rechnungsdatum_03 == other.Rechnungsdatum_03;
		}

		/// <summary>
		/// Same string comparison as the PVV overload, minus the reference check; two nulls in the
		/// same field count as equal.
		/// </summary>
		public bool Equals(tEvrara301SegmentPVV? other)
		{
			if (other == null)
				return false;

			return Information_01 == other.Information_01 &&
					 Rechnungsnummer_02 == other.Rechnungsnummer_02 &&
					 Rechnungsdatum_03 == other.Rechnungsdatum_03;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PVV) || Equals(obj as tEvrara301SegmentPVV);
		}
		#endregion

		/// <summary>
		/// Copies the arguments as given; the length attributes are not checked here.
		/// </summary>
		public static PVV Create(string information_01, string rechnungsnummer_02, string rechnungsdatum_03) =>
			new PVV
		{
			Information_01 = information_01,
			Rechnungsnummer_02 = rechnungsnummer_02,
			Rechnungsdatum_03 = rechnungsdatum_03
		};
	}
}
