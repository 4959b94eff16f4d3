/*
 * Three integer category codes for a supplementary fee, with zero as the undefined default.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    /// <summary>
    /// Zusatzentgelt-Tabelle: Kategorie (Feld 134)
    /// </summary>
    public class IZusatzEntgelt_Constants
	{
		public const int ZEKategorie_Undef			= 0;
		public const int ZEKategorie_Standard		= 1;
		public const int ZEKategorie_Verhandelbar	= 2;
	}
}
