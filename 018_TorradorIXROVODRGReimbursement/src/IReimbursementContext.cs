/*
 * Carries one case's reimbursement data through get-only properties. Clear is its only mutating
 * member, so any values must be set inside the implementing class. IReimbursementModul creates
 * instances and runs its calculation on them.
 */
namespace Torrador.IXROVO.DRG.Reimbursement
{
	public interface IReimbursementContext
	{
		int AbtTyp { get; }

		int AbtTypMod { get; }

		bool AbtTypModifiziert { get; }

		string AufnAnlass { get; }

		decimal Basisrate { get; }

		decimal BewRelAbschlag { get; }

		decimal BewRelAbschlagVerl { get; }

		decimal BewRelZuschlag { get; }

		string Drg { get; }

		string DrgText { get; }

		decimal EffErloes { get; }

		decimal EffGewicht { get; }

		decimal EntgAbschlag { get; }

		decimal EntgAbschlagVerl { get; }

		string EntgStatus { get; }

		decimal EntgZuschlag { get; }

		int ErsterTagAbschlag { get; }

		int ErsterTagZuschlag { get; }

		int FallzusammenlegungArt { get; }

		bool IsVerlegungAufnahme { get; }

		bool IsVerlegungEntlassung { get; }

		bool IsVerlegungsDrg { get; }

		bool IsVerlegungsfall { get; }

		bool IsWiederaufnahmeDrg { get; }

		string Entlassungsgrund { get; }

		string Mdc { get; }

		string MdcText { get; }

		double MittlereVwd { get; }

		char Partition { get; }

		int PatStatus { get; }

		decimal RelErloes { get; }

		decimal RelGewicht { get; }

		int TageAbschlag { get; }

		int TageAbschlagVerl { get; }

		int TageZuschlag { get; }

		bool VerlegungsDrg { get; }

		int Vwd { get; }

        /// <summary>
        /// ZeGesamtBetrag is a double, while the other amounts here are decimal, so mixing them
        /// needs an explicit conversion.
        /// </summary>
        double ZeGesamtBetrag { get; }

        /// <summary>
        /// Exposes the IZusatzEntgelt entries as an array.
        /// </summary>
        IZusatzEntgelt[] ZusatzEntgelte { get; }

        /// <summary>
        /// Clear is the only member that can change the context through this interface.
        /// </summary>
        void Clear();
	}
}
