/*
 * Integer codes for the reason a diagnosis is excluded and for the kind of case merge.
 * ReimbursementContext uses the fzArt values as its default merge kind and in its
 * transfer-discharge check.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    public class IGrouperContext_Constants
	{
		// Constants for CcExclusionReason
		public const int ccExclReason_NotExcluded = 0;
		public const int ccExclReason_UsedForADRG = 1;
		public const int ccExclReason_Duplicate = 2;
		public const int ccExclReason_HIVDiagnosis = 3;
		public const int ccExclReason_TraumaDiagnosis = 4;
		public const int ccExclReason_InvalidDiagnosis = 5;
		public const int ccExclReason_ExcludedBy = 6;
		public const int ccExclReason_NonNeonatePDX = 7;

		// Constants for FallZusammenlegungsArt
		public const int fzArt_keine = 0;
		/// <summary>
		/// Merge kind fzArt_RV alone makes ReimbursementContext.IsVerlegungEntlassung true,
		/// whatever the discharge reason; fzArt_WA does not.
		/// </summary>
		public const int fzArt_RV = 1;
		public const int fzArt_WA = 2;

	}
}
