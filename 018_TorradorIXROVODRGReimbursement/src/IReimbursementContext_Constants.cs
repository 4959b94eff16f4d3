/*
 * Integer codes for department types and for length-of-stay groups, read through the Rg alias in
 * ReimbursementContext.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
    /// <summary>
    /// Mögliche Abteilungstypen lt. BI 13 || 5.4
    /// </summary>
    public class IReimbursementContext_Constants
	{
		public const int Unbekannt							= 0;
		public const int Hauptabt							= 1;
		public const int HauptabtBeleghebamme				= 2;
		public const int Belegoperateur						= 3;
		public const int BelegoperateurBeleganaesthesist	= 4;
		/// <summary>
		/// Abverlegung shares the value 4 with BelegoperateurBeleganaesthesist, so the two cannot
		/// be told apart from the int alone.
		/// </summary>
		public const int Abverlegung						= 4;
		public const int BelegoperateurBeleghebamme			= 5;
		/// <summary>
		/// Zuverlegung shares the value 5 with BelegoperateurBeleghebamme.
		/// </summary>
		public const int Zuverlegung						= 5;
		public const int BelegoperateurBeleganaesthesistBeleghebamme = 6;
		public const int VersorgungTeilstationaer			= 7;

		/// <summary>
		/// Reuses the values 1 to 3 for a separate grouping; by value the order is Normallieger,
		/// Kurzlieger, Langlieger.
		/// </summary>
		public const int Normallieger						= 1;
		public const int Langlieger							= 3;
		public const int Kurzlieger							= 2;
		public const int BelegarztHonorarvertrag			= 8;

	}
}
