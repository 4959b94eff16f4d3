/*
 * Row shape for a case view with the same admission, separation and insurance fields as v301Case,
 * but with wider limits on several strings and with SumFee mapped as a real column. It also reads
 * the nullable counts AgeInYears, AgeInDays, LOS and LeaveDays.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Views;

public class vP21Case
{
	public int CaseIDImport { get; set; }

	[MaxLength(9)] public string IKHospital { get; set; } = null!;

	[MaxLength(20)] public string IKEntlStandort { get; set; } = null!;

	[MaxLength(9)] public string IKHealthInsurance { get; set; } = null!;

	[MaxLength(50)] public string? CaseIDHospital { get; set; }

	[MaxLength(10)] public string Entgeltbereich { get; set; } = null!;

	[MaxLength(1)] public string? Sex { get; set; }

	[MaxLength(50)] public string? FirstName { get; set; }

	[MaxLength(50)] public string? LastName { get; set; }

	[MaxLength(17)] public string VersichNr { get; set; } = null!;

	public DateTime? DateOfBirth { get; set; }

	[MaxLength(10)] public string? EinwArzt { get; set; }

	[MaxLength(2)] public string? AdmMode { get; set; }

	[MaxLength(2)] public string? AdmModeAddition { get; set; }

	/// <summary>
	/// Required here, whereas v301Case declares Entry nullable with an empty-string default.
	/// </summary>
	[MaxLength(1)] public string Entry { get; set; } = null!;

	[MaxLength(4)] public string AdmDept { get; set; } = null!;

	public DateTime? AdmDate { get; set; }

	public DateTime? SepDate { get; set; }

	[MaxLength(2)] public string? SepMode { get; set; }

	[MaxLength(1)] public string? SepModeAddition { get; set; }


	public int? HMV { get; set; }

	public int? AdmWeight { get; set; }

	[MaxLength(10)] public string DRG { get; set; } = null!;

	[MaxLength(10)] public string PEPP { get; set; } = null!;

	public bool? IsCanceled { get; set; }

	/// <summary>
	/// Mapped here, so its value comes straight from the view instead of being filled in by code.
	/// </summary>
	public decimal? SumFee { get; set; }

	/// <summary>
	/// Non-nullable, so a row whose ImportDate is null makes EF fail while materializing it.
	/// </summary>
	public DateTime ImportDate { get; set; }

	public int? AgeInYears { get; set; } = null!;

	public int? AgeInDays { get; set; } = null!;

	public int? LOS { get; set; } = null!;

	public int? LeaveDays { get; set; } = null!;
}
