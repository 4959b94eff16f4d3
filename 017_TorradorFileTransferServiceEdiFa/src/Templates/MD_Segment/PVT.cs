/*
 * Models the PVT segment as a text element plus four diagnosis slots, and converts it into a
 * tEvrara301SegmentPVT entity. Each slot setter stamps the DIAG it receives with a slot-specific
 * DiagnoseType. The AutoMapper projection skips the slots, and SetupRestOfEntity maps each present
 * one afterwards. Create fills only the text from KAIN_INKA_PVT rows.
 */
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Templates.D96A;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using System;
using System.Linq;
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
	[Serializable]
	[Segment("PVT")]
	public class PVT : EdiSegmentBaseSegment<PVT, tEvrara301SegmentPVT>, IEquatable<PVT>, IEquatable<tEvrara301SegmentPVT>
	{


		/// <summary>
		/// Mandatory element at position 1 with 1 to 256 characters; Create supplies an empty
		/// string when the source text is null.
		/// </summary>
		[StringLength(minLength: 1, maxLength: 256)]
		[Required, Pos(1), DataElement("1060", typeof(EDIFACT_AN))]
		public string PrüfvVText_01 { get; set; }


		/// <summary>
		/// The setter below tags any non-null DIAG with PVT_Hauptdiagnose_02, and the other three
		/// slots follow the same pattern; a DIAG assigned to two slots keeps the type of the slot
		/// set last.
		/// </summary>
		private DIAG _hauptdiagnose02;
		[Pos(2)]
		public DIAG Hauptdiagnose_02 { get => _hauptdiagnose02;
			set
			{
				_hauptdiagnose02 = value;
				if (_hauptdiagnose02 is not null)
					_hauptdiagnose02.DiagnoseType = tEvrara301DiagnoseType.PVT_Hauptdiagnose_02;
			}
		}
		private DIAG _sekundaerdiagnose03;
		[Pos(3)]
		public DIAG Sekundaerdiagnose_03 { get => _sekundaerdiagnose03;
			set
			{
				_sekundaerdiagnose03 = value;
				if (_sekundaerdiagnose03 is not null)
					_sekundaerdiagnose03.DiagnoseType = tEvrara301DiagnoseType.PVT_Sekundaerdiagnose_03;
			}
		}
		private DIAG _nebendiagnose04;
		[Pos(4)]
		public DIAG Nebendiagnose_04 { get => _nebendiagnose04;
			set
			{
				_nebendiagnose04 = value;
				if (_nebendiagnose04 is not null)
					_nebendiagnose04.DiagnoseType = tEvrara301DiagnoseType.PVT_Nebendiagnose_04;
			}
		}
		private DIAG _nSekundaerdiagnose_025;
		[Pos(5)]
		public DIAG NSekundaerdiagnose_025 { get => _nSekundaerdiagnose_025;
			set
			{
				_nSekundaerdiagnose_025 = value;
				if (_nSekundaerdiagnose_025 is not null)
					_nSekundaerdiagnose_025.DiagnoseType = tEvrara301DiagnoseType.PVT_NSekundaerdiagnose_025;
			}
		}

		/// <summary>
		/// A reference match returns true before any field is read; otherwise the text and all four
		/// slots are compared through DIAG.Equals.
		/// </summary>
		public bool Equals(PVT other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return PrüfvVText_01 == other.PrüfvVText_01 &&
				 (Hauptdiagnose_02?.Equals(other.Hauptdiagnose_02) ?? false) &&
				 (Sekundaerdiagnose_03?.Equals(other.Sekundaerdiagnose_03) ?? false) &&
				 (Nebendiagnose_04?.Equals(other.Nebendiagnose_04) ?? false) &&
				 (NSekundaerdiagnose_025?.Equals(other.NSekundaerdiagnose_025) ?? false);
		}

		/// <summary>
		/// Uses the same five members against the stored entity, so a DTO can be matched with the
		/// entity it came from; there is no reference shortcut because the types differ.
		/// </summary>
		public bool Equals(tEvrara301SegmentPVT other)
		{
			if (other == null)
				return false;

			return PrüfvVText_01 == other.PrüfvVText_01 &&
				 (Hauptdiagnose_02?.Equals(other.Hauptdiagnose_02) ?? false) &&
				 (Sekundaerdiagnose_03?.Equals(other.Sekundaerdiagnose_03) ?? false) &&
				 (Nebendiagnose_04?.Equals(other.Nebendiagnose_04) ?? false) &&
				 (NSekundaerdiagnose_025?.Equals(other.NSekundaerdiagnose_025) ?? false);
		}

		/// <summary>
		/// A failed as-cast yields null, which both typed overloads turn into false, so any other
		/// object type compares unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as PVT) || Equals(obj as tEvrara301SegmentPVT);
		}

		/// <summary>
		/// Keeps AutoMapper from copying the slots automatically, so that SetupRestOfEntity can map
		/// them after ParentId is set.
		/// </summary>
		protected internal override Action<IMappingExpression<PVT, tEvrara301SegmentPVT>> DtoToEntityProjection => (opts)=>
		{
			opts.ForMember(dest => dest.Hauptdiagnose_02, opt => opt.Ignore())
				.ForMember(dest => dest.Sekundaerdiagnose_03, opt => opt.Ignore())
				.ForMember(dest => dest.Nebendiagnose_04, opt => opt.Ignore())
				.ForMember(dest => dest.NSekundaerdiagnose_025, opt => opt.Ignore());
		};

		/// <summary>
		/// Each present diagnosis gets the entity Id as ParentId before it is mapped, so the mapped
		/// tEvrara301Diagnose already carries the link; reversing these two steps would map a stale
		/// ParentId.
		/// </summary>
		public override tEvrara301SegmentPVT SetupRestOfEntity(IXROVOAppDbContext context, tEvrara301SegmentPVT entity, 
			IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
		{
			if (Hauptdiagnose_02 != null)
			{
				Hauptdiagnose_02.ParentId = entity.Id;
				entity.Hauptdiagnose_02 = mapper.Map<tEvrara301Diagnose>(Hauptdiagnose_02);
			}
			if (Sekundaerdiagnose_03 != null)
			{
				Sekundaerdiagnose_03.ParentId = entity.Id;
				entity.Sekundaerdiagnose_03 = mapper.Map<tEvrara301Diagnose>(Sekundaerdiagnose_03);
			}
			if (Nebendiagnose_04 != null)
			{
				Nebendiagnose_04.ParentId = entity.Id;
				entity.Nebendiagnose_04 = mapper.Map<tEvrara301Diagnose>(Nebendiagnose_04);
			}
			if (NSekundaerdiagnose_025 != null)
			{
				NSekundaerdiagnose_025.ParentId = entity.Id;
				entity.NSekundaerdiagnose_025 = mapper.Map<tEvrara301Diagnose>(NSekundaerdiagnose_025);
			}
			return base.SetupRestOfEntity(context, entity, mapper, ctx, status);
		}

		/// <summary>
		/// Builds a deferred query that runs only when enumerated; every PVT it yields has all four
		/// slots null.
		/// </summary>
		public static IQueryable<PVT> Create(IQueryable<KAIN_INKA_PVT> dbPvt)
		{
			var qry = dbPvt.Select(p => new PVT
			{
				PrüfvVText_01 = p.PruefvvText ?? String.Empty,

			});
			return qry;
		}
	}
}
