/*
 * Mutable holder for one case's reimbursement inputs and results, such as DRG, weights, surcharge
 * and deduction amounts and day counts, admission and discharge data, and supplementary fees.
 * Instances are created only through Instance, which builds a new object on every read and resets
 * it with Clear. Most properties are plain get/set pairs. A few derive their answer instead:
 * AbtTypMod falls back to AbtTyp until it is set, and the transfer flags are computed from the
 * admission occasion, the discharge reason and the merge kind. Supplementary fees and their total
 * can be set only together, through SetZusatzEntgelte.
 */
using System;
using Rg = Torrador.IXROVO.DRG.Reimbursement.IReimbursementContext_Constants;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    public sealed class ReimbursementContext : IReimbursementContext
	{
		/// <summary>
		/// The constructor runs Clear, so Clear decides every field's starting value; a new field
		/// also needs a reset line there.
		/// </summary>
		private char _partition = ' ';
		private decimal _relErloes = 0.0M;
		private bool _wiederaufnahmeDrg = false;
		private bool _verlegungsDrg = false;
		private int _tageAbschlag = 0;
		private int _tageAbschlagVerl = 0;
		private int _tageZuschlag = 0;
		private int _fzArt = IGrouperContext_Constants.fzArt_keine;
		/// <summary>
		/// Starts at 1.0, not 0, both here and in Clear.
		/// </summary>
		private decimal _basisrate = 1.0M;
        private decimal _relGewicht = 0.0M;
		private decimal _bewRelZuschlag = 0.0M;
		private decimal _bewRelAbschlag = 0.0M;
		private decimal _bewRelAbschlagVerl = 0.0M;
		private double _entgZuschlagKoop = 0.0;
		private decimal _effGewicht = 0.0M;
		private decimal _effErloes = 0.0M;
		private string _entlassungsGrund = null;
		private string _aufnAnlass = null;
		private string _aufnGrund = null;
		private IZusatzEntgelt[] _zusatzEntgelteArray = null;
		private decimal _entgZuschlag = 0.0M;
        private decimal _entgAbschlag = 0.0M;
        private decimal _entgAbschlagVerl = 0.0M;
        private int _erstr_tag_abschlag = 0;
        private int _erster_tag_zuschlag = 0;
        private int _abtTyp = 0;
        private int _abtTypMod = 0;
        private bool _abtTypModifiziert = false;
        private int _vwd = 0;
        private int _vwdStd = 0;
        private double _mittlereVwd = 0.0;
        private string _entgStatus = "00";
        private int _patStatus = 0;
        private double _zeGesamtBetrag;
        private string _mdc;
        private string _mdcText;
        private string _drg;
        private string _drgText;

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private ReimbursementContext()
		{
			_zusatzEntgelteArray = null;
			Clear();
		}

		/// <summary>
		/// Returns a new, cleared context on each read, so two reads give independent objects that
		/// do not share state.
		/// </summary>
		public static IReimbursementContext Instance
		{
			get { return new ReimbursementContext(); }
		}

		public string AufnahmeGrund
		{
			get { return _aufnGrund; }
			set { _aufnGrund = value; }
		}

		public double EntgZuschlagKoop
		{
            set { _entgZuschlagKoop = value; }
}

		public bool IsKooperation
		{
			// True only for the admission occasion "K" in either letter case; a null occasion
			// gives false.
			get { return _aufnAnlass != null && _aufnAnlass.Equals("K", StringComparison.InvariantCultureIgnoreCase); }
		}

		public int VwdStd
		{
			get { return _vwdStd; }
			set { _vwdStd = value; }
		}

		public int AbtTyp
		{
			get { return _abtTyp; }
			set { _abtTyp = value; }
		}

		public int AbtTypMod
		{
			// Returns _abtTypMod only after the setter has run. For example, with AbtTyp = 1 and
			// no override the result is 1; after setting AbtTypMod = 3 it is 3, even if AbtTyp
			// changes later.
			get { return _abtTypModifiziert ? _abtTypMod : _abtTyp; }
			// Marks the type as modified even when the value equals AbtTyp; only Clear removes the
			// flag.
			set { _abtTypMod = value; _abtTypModifiziert = true; }
		}

		public bool AbtTypModifiziert
		{
			get { return _abtTypModifiziert; }
		}

		public string AufnAnlass
		{
			get { return _aufnAnlass; }
			set { _aufnAnlass = value; }
		}

		public decimal Basisrate
		{
			get { return _basisrate; }
			set { _basisrate = value; }
		}

		public decimal BewRelAbschlag
		{
			get { return _bewRelAbschlag; }
			set { _bewRelAbschlag = value; }
		}

		public decimal BewRelAbschlagVerl
		{
			get { return _bewRelAbschlagVerl; }
			set { _bewRelAbschlagVerl = value; }
		}

		public decimal BewRelZuschlag
		{
			get { return _bewRelZuschlag; }
			set { _bewRelZuschlag = value; }
		}

		public string Drg
		{
			get { return _drg; }
			set { _drg = value; }
		}

		public string DrgText
		{
			get { return _drgText; }
			set { _drgText = value; }
		}

		public decimal EffErloes
		{
			get { return _effErloes; }
			set { _effErloes = value; }
		}

		public decimal EffGewicht
		{
			get { return _effGewicht; }
			set { _effGewicht = value; }
		}

		public decimal EntgAbschlag
		{
			get { return _entgAbschlag; }
			set { _entgAbschlag = value; }
		}

		public decimal EntgAbschlagVerl
		{
			get { return _entgAbschlagVerl; }
			set { _entgAbschlagVerl = value; }
		}

		public string EntgStatus
		{
			get { return _entgStatus; }
			set { _entgStatus = value; }
		}

		public decimal EntgZuschlag
		{
			get { return _entgZuschlag; }
			set { _entgZuschlag = value; }
		}

		public string Entlassungsgrund
		{
			get { return _entlassungsGrund; }
			set { _entlassungsGrund = value; }
		}

		public int ErsterTagAbschlag
		{
			get { return _erstr_tag_abschlag; }
			set { _erstr_tag_abschlag = value; }
		}

		public int ErsterTagZuschlag
		{
			get { return _erster_tag_zuschlag; }
			set { _erster_tag_zuschlag = value; }
		}

		public int FallzusammenlegungArt
		{
			get { return _fzArt; }
			set { _fzArt = value; }
		}

		public bool IsVerlegungAufnahme
		{
			// Matches "V" or "K" in either case, so every case for which IsKooperation is true is
			// also a transfer admission.
			get { return _aufnAnlass != null && (_aufnAnlass.Equals("V", StringComparison.InvariantCultureIgnoreCase) || _aufnAnlass.Equals("K", StringComparison.InvariantCultureIgnoreCase)); }
		}

		public bool IsVerlegungEntlassung
		{
			// The comparison is exact and case-sensitive. Both "6"/"06" and "8"/"08" match, but
			// "13", "16", "17" and "18" match only in two-digit form, and strings such as "006" or
			// "6 " do not match.
			get { return _fzArt == IGrouperContext_Constants.fzArt_RV || (_entlassungsGrund != null && (_entlassungsGrund == "06" || _entlassungsGrund == "08" || _entlassungsGrund == "6" || _entlassungsGrund == "8" || _entlassungsGrund == "13" || _entlassungsGrund == "16" || _entlassungsGrund == "17" || _entlassungsGrund == "18")); }
		}

		/// <summary>
		/// Reads the same field as VerlegungsDrg, which is the only property that can set it.
		/// </summary>
		public bool IsVerlegungsDrg
		{
			get { return _verlegungsDrg; }
		}

		public bool IsVerlegungsfall
		{
			// Either side is enough. For example, an admission occasion of "K" with a null
			// discharge reason gives true.
			get { return IsVerlegungAufnahme || IsVerlegungEntlassung; }
		}

		public bool IsWiederaufnahmeDrg
		{
			get { return _wiederaufnahmeDrg; }
			set { _wiederaufnahmeDrg = value; }
		}

		public string Mdc
		{
			get { return _mdc; }
			set { _mdc = value; }
		}

		public string MdcText
		{
			get { return _mdcText; }
			set { _mdcText = value; }
		}

		public double MittlereVwd
		{
			get { return _mittlereVwd; }
			set { _mittlereVwd = value; }
		}

		public char Partition
		{
			get { return _partition; }
			set { _partition = value; }
		}

		public int PatStatus
		{
			get { return _patStatus; }
			set { _patStatus = value; }
		}

		public decimal RelErloes
		{
			get { return _relErloes; }
			set { _relErloes = value; }
		}

		public decimal RelGewicht
		{
			get { return _relGewicht; }
			set { _relGewicht = value; }
		}

		public int TageAbschlag
		{
			get { return _tageAbschlag; }
			set { _tageAbschlag = value; }
		}

		public int TageAbschlagVerl
		{
			get { return _tageAbschlagVerl; }
			set { _tageAbschlagVerl = value; }
		}

		public int TageZuschlag
		{
			get { return _tageZuschlag; }
			set { _tageZuschlag = value; }
		}

		public bool VerlegungsDrg
		{
			get { return _verlegungsDrg; }
			set { _verlegungsDrg = value; }
		}

		public int Vwd
		{
			get { return _vwd; }
			set { _vwd = value; }
		}

		/// <summary>
		/// Read-only. It changes only through SetZusatzEntgelte or Clear, which resets it to 0.0.
		/// </summary>
		public double ZeGesamtBetrag
		{
			get { return _zeGesamtBetrag; }
		}

		public IZusatzEntgelt[] ZusatzEntgelte
		{
			// Null until SetZusatzEntgelte is called and again after Clear. Returns the stored
			// array reference itself.
			get { return _zusatzEntgelteArray; }
		}

		/// <summary>
		/// Returns the object to the same state a new instance has. This includes clearing
		/// _abtTypModifiziert, so AbtTypMod falls back to AbtTyp again.
		/// </summary>
		public void Clear()
		{
			_partition						= ' ';
			_entgStatus						= "00";
			_patStatus						= 0;
			_mittlereVwd					= 0.0;
			_erstr_tag_abschlag				= 0;
			_erster_tag_zuschlag			= 0;
			_relGewicht						= 0.0M;
			_effGewicht						= 0.0M;
			_bewRelAbschlag					= 0.0M;
			_bewRelAbschlagVerl				= 0.0M;
			_bewRelZuschlag					= 0.0M;
			_relErloes						= 0.0M;
			_entgAbschlag					= 0.0M;
			_entgZuschlag					= 0.0M;
			_entgAbschlagVerl				= 0.0M;
			_entgZuschlagKoop				= 0.0;
			_effErloes						= 0.0M;
			_tageAbschlag					= 0;
			_tageAbschlagVerl				= 0;
			_tageZuschlag					= 0;
			_verlegungsDrg					= false;
			_wiederaufnahmeDrg				= false;
			_abtTypModifiziert				= false;
			_drg							= null;
			_drgText						= null;
			_mdc							= null;
			_mdcText						= null;
			_entlassungsGrund				= null;
			_aufnAnlass						= null;
			_aufnGrund						= null;
			_basisrate						= 1.0M;
			_vwd							= 0;
			_vwdStd							= 0;
			_abtTyp							= 0;
			_abtTypMod						= 0;
			_fzArt							= IGrouperContext_Constants.fzArt_keine;
			_zusatzEntgelteArray			= null;
			_zeGesamtBetrag					= 0.0;
		}

		/// <summary>
		/// Stores the array reference and the total separately. The total is not computed from the
		/// array, so the caller must keep the two consistent. A null array is stored as given.
		/// </summary>
		public void SetZusatzEntgelte(IZusatzEntgelt[] ze, double zeGesamtBetrag)
		{
			_zusatzEntgelteArray	= ze;
			_zeGesamtBetrag			= zeGesamtBetrag;
		}
    }
}
