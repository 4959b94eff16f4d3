/*
 * Row shape for a case view with admission, separation, patient and insurance columns. MaxLength
 * gives each string its limit. EF treats non-nullable strings initialized with null! as required.
 * The two NotMapped properties are never read from the view and must be filled in by code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Views;

public class v301Case
{
	public DateTime? AdmDate { get; set; }

	[MaxLength(4)] public string AdmDept { get; set; } = null!;

	[MaxLength(2)] public string? AdmMode { get; set; }

	[MaxLength(2)] public string? AdmModeAddition { get; set; }

	public int? AdmWeight { get; set; }

	[MaxLength(4)] public string? CardBis { get; set; }

	[MaxLength(20)] public string? CaseIDHospital { get; set; }

	public int CaseIDImport { get; set; }

	public DateTime? DateOfBirth { get; set; }

	/// <summary>
	/// With string.Empty, a new instance starts with an empty string rather than null; values read
	/// by EF overwrite it.
	/// </summary>
	[MaxLength(1)] public string? Debitors { get; set; } = string.Empty;

	[MaxLength(5)] public string DRG { get; set; } = null!;

	[MaxLength(10)] public string? EinwArzt { get; set; }

	[MaxLength(4)] public string? Entgeltbereich { get; set; } = string.Empty;

	[MaxLength(1)] public string? Entry { get; set; } = string.Empty;

	[MaxLength(2)] public string IKEntlStandort { get; set; } = string.Empty;

	[MaxLength(45)] public string? FirstName { get; set; } = null!;

	public int? HMV { get; set; }


	[MaxLength(9)] public string IKHospital { get; set; } = null!;

	[MaxLength(9)] public string? IKHealthInsurance { get; set; } = null!;

	/// <summary>
	/// Nullable, so the null! initializer simply leaves it null.
	/// </summary>
	public DateTime? ImportDate { get; set; } = null!;


	public bool? IsCanceled { get; set; }

	[MaxLength(45)] public string? LastName { get; set; } = null!;


	[MaxLength(5)] public string PEPP { get; set; } = null!;


	public DateTime? SepDate { get; set; }


	[MaxLength(2)] public string? SepMode { get; set; }

	[MaxLength(1)] public string? SepModeAddition { get; set; }

	[MaxLength(1)] public string? Sex { get; set; }

	/// <summary>
	/// Not mapped, so it stays null on every row EF reads until code assigns it.
	/// </summary>
	[NotMapped] public decimal? SumFee { get; set; }

	[MaxLength(17)] public string VersichNr { get; set; } = null!;

	[MaxLength(5)] public string VersichStatus { get; set; } = null!;


	/// <summary>
	/// Starts at 0 for every instance because it is not mapped.
	/// </summary>
	[NotMapped] public int CaseTypeID { get; set; } = 0;
}
