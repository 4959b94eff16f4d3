/*
 * Computes the reimbursement for one case held in a ReimbursementContext. It looks up the case's
 * DRG code in a cost-weight catalogue, settles the department type and relative weight through a
 * chain of fallbacks, applies minimum-stay, transfer, short-stay and surcharge rules, and writes
 * status codes, weights and money amounts back into the context. The catalogue is built on the
 * first CalculateReimbursement call by merging a built-in resource, named by the subclass, with an
 * optional external catalogue. It stays cached until Reset clears it. Each subclass supplies that
 * resource name plus the HandleCooperation and ShortLayerAllowed hooks, and
 * CreateReimbursementModulVersion maps a version number from 1 to 59 to the subclass to use.
 */
using System;
using System.IO;

namespace Torrador.IXROVO.DRG.Reimbursement;

public abstract class ReimbursementModul : IReimbursementModul, IDrgCatalogListener
{
	/// <summary>
	/// Merged catalogue used for every lookup. It is null before the first load, after Reset and
	/// after a failed external merge, and a null here makes CalculateReimbursement load again.
	/// </summary>
	private DrgSet _costweightsDrgSet;

	/// <summary>
	/// Optional external catalogue merged over the built-in one; null means only the built-in
	/// resource is used.
	/// </summary>
	private readonly string ReimbursementCatalog;

	/// <summary>
	/// Name of the built-in resource passed to LoadCostweightSetFromResource; it also appears in
	/// the load error message.
	/// </summary>
	protected abstract string GetReimbursementCatalogDefault();

	/// <summary>
	/// Hook run only for non-day-rate cases whose EntgStatus is still "00", just before the
	/// transfer checks read IsVerlegungsfall and IsKooperation.
	/// </summary>
	protected abstract void HandleCooperation(IReimbursementContext context);

	/// <summary>
	/// Decides whether the short-stay deduction may apply; it is consulted only when
	/// ErsterTagAbschlag is positive and EntgStatus is still "00".
	/// </summary>
	protected abstract bool ShortLayerAllowed(IReimbursementContext context);

	protected ReimbursementModul(string reimbursementCatalog)
	{
		_costweightsDrgSet = null;
		ReimbursementCatalog = reimbursementCatalog;
		// Loading is deferred to the first calculation; construction only adds this instance to
		// the listeners of the DrgCatalogManager singleton.
		DrgCatalogManager.Instance().AddListener(this);
	}

	/// <summary>
	/// Clearing the cache makes the next CalculateReimbursement rebuild the merged catalogue from
	/// both sources.
	/// </summary>
	public virtual void Reset()
	{
		_costweightsDrgSet = null;
	}

	/// <summary>
	/// Fills the context in stages: catalogue and DRG lookup, department type and weight, per-day
	/// rates, status rules, adjustments, then effective weight and amounts. A missing catalogue, an
	/// empty Drg or an unknown code sets EntgStatus to "12", "10" or "11" and returns before
	/// anything else is written. optionReimbursementTs only matters on the day-rate path, where it
	/// multiplies weight and revenue by Vwd.
	/// </summary>
	public virtual void CalculateReimbursement(IReimbursementContext iContext, bool optionReimbursementTs)
	{
		if (_costweightsDrgSet == null)
		{
			LoadReimbursementCatalog();
		}
		// The hard cast means any other IReimbursementContext implementation fails here with
		// InvalidCastException, after the catalogue has already been loaded.
		ReimbursementContext context = (ReimbursementContext)iContext;
		if (_costweightsDrgSet == null)
		{
			context.EntgStatus = "12";
			return;
		}
		if (string.IsNullOrEmpty(context.Drg))
		{
			context.EntgStatus = "10";
			return;
		}
		// The code is trimmed for the lookup, so a value with surrounding spaces finds the same
		// entry as the bare code.
		Drg drg = _costweightsDrgSet.GetDrg(context.Drg.Trim());
		if (drg == null)
		{
			context.EntgStatus = "11";
			return;
		}
		context.DrgText = drg.DrgText;
		context.Partition = drg.Partition;
		// Clamping to 0 keeps the later day counts and the Vwd == 0 check on a non-negative value.
		if (context.Vwd < 0)
		{
			context.Vwd = 0;
		}
		// deptType is the working department type. Values outside 1..8 become 1, and this and every
		// later substitution is recorded in AbtTypMod.
		int deptType = context.AbtTyp;
		bool isDayRate = false;
		if (deptType <= 0 || deptType > 8)
		{
			deptType = 1;
			context.AbtTypMod = deptType;
		}
		// The 6, 5, 4 and 3 blocks are separate ifs in falling order, so a type that lacks its own
		// weight is lowered and then handled by the next block. For example, type 6 with only
		// BewRelBaOpHb becomes 5 and takes that weight.
		if (deptType >= 3 && deptType <= 6)
		{
			if (deptType == 6)
			{
				if (drg.BewRelBaOpAnHb.HasValue)
				{
					context.RelGewicht = drg.BewRelBaOpAnHb.Value;
				}
				else if (drg.BewRelBaOpAn.HasValue)
				{
					deptType = 4;
					context.AbtTypMod = deptType;
				}
				else if (drg.BewRelBaOpHb.HasValue)
				{
					deptType = 5;
					context.AbtTypMod = deptType;
				}
				else
				{
					deptType = 3;
					context.AbtTypMod = deptType;
				}
			}
			// Type 5 without BewRelBaOpHb goes to 4 only for codes starting with "O"; otherwise it
			// goes straight to 3.
			if (deptType == 5)
			{
				if (drg.BewRelBaOpHb.HasValue)
				{
					context.RelGewicht = drg.BewRelBaOpHb.Value;
				}
				else if (context.Drg.StartsWith("O"))
				{
					deptType = 4;
					context.AbtTypMod = deptType;
				}
				else
				{
					deptType = 3;
					context.AbtTypMod = deptType;
				}
			}
			if (deptType == 4)
			{
				if (drg.BewRelBaOpAn.HasValue)
				{
					context.RelGewicht = drg.BewRelBaOpAn.Value;
				}
				else
				{
					deptType = 3;
					context.AbtTypMod = deptType;
				}
			}
			// Last stop of the chain: BewRelBaOp is used if present, else the BewRelHa weight as
			// type 1. Failing that, the BewRelTs day rate as type 7 when AufnahmeGrund is "03",
			// else type 1 with RelGewicht left at its incoming value.
			if (deptType == 3)
			{
				if (drg.BewRelBaOp.HasValue)
				{
					context.RelGewicht = drg.BewRelBaOp.Value;
				}
				else if (drg.BewRelHa.HasValue)
				{
					deptType = 1;
					context.AbtTypMod = deptType;
					context.RelGewicht = drg.BewRelHa.Value;
				}
				else if (drg.BewRelTs.HasValue && context.AufnahmeGrund == "03")
				{
					deptType = 7;
					context.AbtTypMod = deptType;
					context.RelGewicht = drg.BewRelTs.Value;
					isDayRate = true;
				}
				else
				{
					deptType = 1;
					context.AbtTypMod = deptType;
				}
			}
		}
		else if (deptType == 7)
		{
			// Type 7 keeps the day rate when BewRelTs exists and falls back to type 1 with
			// BewRelHa. Otherwise it stays a day-rate case without setting RelGewicht.
			if (drg.BewRelTs.HasValue)
			{
				context.RelGewicht = drg.BewRelTs.Value;
				isDayRate = true;
			}
			else if (drg.BewRelHa.HasValue)
			{
				deptType = 1;
				context.AbtTypMod = deptType;
				context.RelGewicht = drg.BewRelHa.Value;
			}
			else
			{
				isDayRate = true;
			}
		}
		else
		{
			// Types 1, 2 and 8 land here, including any out-of-range value already turned into 1.
			if (deptType == 2)
			{
				if (drg.BewRelHaHb.HasValue)
				{
					context.RelGewicht = drg.BewRelHaHb.Value;
				}
				else
				{
					deptType = 1;
					context.AbtTypMod = deptType;
				}
			}
			// A separate if rather than else, so a type 2 just lowered to 1 still picks up the
			// BewRelHa weight.
			if (deptType != 2)
			{
				if (drg.BewRelHa.HasValue)
				{
					// Type 8 takes 80 % of the weight rounded to three places: 1.2345 * 0.8 =
					// 0.9876 becomes 0.988.
					context.RelGewicht = ((deptType == 8) ? Round3(drg.BewRelHa.Value * 0.8m) : drg.BewRelHa.Value);
				}
				else if (drg.BewRelTs.HasValue && context.AufnahmeGrund == "03")
				{
					// Type 8 keeps its number but still gets day-rate handling through isDayRate.
					isDayRate = true;
					if (deptType != 8)
					{
						deptType = 7;
						context.AbtTypMod = deptType;
					}
					context.RelGewicht = ((deptType == 8) ? Round3(drg.BewRelTs.Value * 0.8m) : drg.BewRelTs.Value);
				}
			}
		}
		// The three rates are per day. minimumStayHours is the minimum stay compared with VwdStd.
		// Each stays zero when the catalogue has no entry, which makes the matching amount zero.
		decimal surchargeRate = default(decimal);
		decimal shortStayDeductionRate = default(decimal);
		decimal transferDeductionRate = default(decimal);
		int minimumStayHours = 0;
		// Day-rate cases only take the mean stay from DVwdTs; their three rates and the minimum
		// stay remain zero.
		if (deptType == 7 || isDayRate)
		{
			if (drg.DVwdTs.HasValue)
			{
				context.MittlereVwd = drg.DVwdTs.Value;
			}
		}
		else
		{
			// Types 3 to 6 read the Ba columns for rates, thresholds and flags; all other
			// non-day-rate types read the Ha columns below.
			if (deptType == 3 || deptType == 4 || deptType == 5 || deptType == 6)
			{
				if (drg.TagZuschlagBa.HasValue)
				{
					context.ErsterTagZuschlag = drg.TagZuschlagBa.Value;
				}
				if (drg.TagAbschlagBa.HasValue)
				{
					context.ErsterTagAbschlag = drg.TagAbschlagBa.Value;
				}
				if (drg.BewRelZuschlagBa.HasValue)
				{
					surchargeRate = drg.BewRelZuschlagBa.Value;
				}
				if (drg.BewRelAbschlagBa.HasValue)
				{
					shortStayDeductionRate = drg.BewRelAbschlagBa.Value;
				}
				if (drg.BewRelAbVerlBa.HasValue)
				{
					transferDeductionRate = drg.BewRelAbVerlBa.Value;
				}
				if (drg.DVwdBa.HasValue)
				{
					context.MittlereVwd = drg.DVwdBa.Value;
				}
				if (drg.MindVwdStdBa.HasValue)
				{
					minimumStayHours = drg.MindVwdStdBa.Value;
				}
				if (drg.IsVerlegungsDrgBa.HasValue)
				{
					context.VerlegungsDrg = drg.IsVerlegungsDrgBa.Value;
				}
				if (drg.IsWiederaufnahmeDrgBa.HasValue)
				{
					context.IsWiederaufnahmeDrg = drg.IsWiederaufnahmeDrgBa.Value;
				}
			}
			else
			{
				if (drg.TagZuschlagHa.HasValue)
				{
					context.ErsterTagZuschlag = drg.TagZuschlagHa.Value;
				}
				if (drg.TagAbschlagHa.HasValue)
				{
					context.ErsterTagAbschlag = drg.TagAbschlagHa.Value;
				}
				if (drg.BewRelZuschlagHa.HasValue)
				{
					surchargeRate = drg.BewRelZuschlagHa.Value;
				}
				if (drg.BewRelAbschlagHa.HasValue)
				{
					shortStayDeductionRate = drg.BewRelAbschlagHa.Value;
				}
				if (drg.BewRelAbVerlHa.HasValue)
				{
					transferDeductionRate = drg.BewRelAbVerlHa.Value;
				}
				if (drg.DVwdHa.HasValue)
				{
					context.MittlereVwd = drg.DVwdHa.Value;
				}
				if (drg.MindVwdStdHa.HasValue)
				{
					minimumStayHours = drg.MindVwdStdHa.Value;
				}
				if (drg.IsVerlegungsDrgHa.HasValue)
				{
					context.VerlegungsDrg = drg.IsVerlegungsDrgHa.Value;
				}
				if (drg.IsWiederaufnahmeDrgHa.HasValue)
				{
					context.IsWiederaufnahmeDrg = drg.IsWiederaufnahmeDrgHa.Value;
				}
				// Type 8 scales all three per-day rates by 0.8 like its weight, so the adjustments
				// shrink in proportion.
				if (deptType == 8)
				{
					surchargeRate = Round3(surchargeRate * 0.8m);
					shortStayDeductionRate = Round3(shortStayDeductionRate * 0.8m);
					transferDeductionRate = Round3(transferDeductionRate * 0.8m);
				}
			}
		}
		// Defaults before the status rules; PatStatus 1 remains unless a transfer, short-stay or
		// surcharge case overrides it.
		context.EntgZuschlagKoop = 0.0;
		context.PatStatus = 1;
		if (context.Vwd == 0)
		{
			context.EntgStatus = "05";
		}
		// Because Vwd was clamped at zero, Vwd < 1 means Vwd is 0, which has just set "05". So in
		// practice this turns a zero-day case whose VwdStd is below a positive minimumStayHours
		// into "02" with zero weight.
		if ((context.EntgStatus == "00" || context.EntgStatus == "05") && minimumStayHours > 0 && context.Vwd < 1 && context.VwdStd < minimumStayHours)
		{
			context.RelGewicht = decimal.Zero;
			context.EntgStatus = "02";
		}
		// Transfer, short-stay and surcharge rules apply only to non-day-rate cases.
		if (deptType != 7 && !isDayRate)
		{
			if (context.EntgStatus == "00")
			{
				// HandleCooperation runs first so any change it makes to the context is in place
				// when IsVerlegungsfall and IsKooperation are read.
				HandleCooperation(context);
				if (context.IsVerlegungsfall)
				{
					if (context.IsKooperation)
					{
						context.RelGewicht = decimal.Zero;
						context.EntgStatus = "04";
					}
					else if (!context.VerlegungsDrg && context.Vwd < CommercialRound(context.MittlereVwd))
					{
						// Days short of the rounded mean stay: MittlereVwd 6.4 rounds to 6, so
						// with Vwd 4 this is 2 days, and at a rate of 0.050 the weight deduction
						// is 0.100.
						context.TageAbschlagVerl = CommercialRound(context.MittlereVwd) - context.Vwd;
						context.BewRelAbschlagVerl = Round3((decimal)context.TageAbschlagVerl * transferDeductionRate);
						context.EntgStatus = "03";
						context.PatStatus = (context.IsVerlegungAufnahme ? 5 : 4);
					}
				}
			}
			// Checked again because the transfer step may have set "03" or "04"; after either, no
			// short-stay deduction or surcharge is applied.
			if (context.EntgStatus == "00")
			{
				if (context.ErsterTagAbschlag > 0 && ShortLayerAllowed(context) && context.Vwd <= context.ErsterTagAbschlag)
				{
					// Counts days up to and including the threshold: ErsterTagAbschlag 3 and Vwd 2
					// give 2 days, and a rate of 0.2 gives 0.400.
					context.TageAbschlag = context.ErsterTagAbschlag - context.Vwd + 1;
					context.BewRelAbschlag = Round3((decimal)context.TageAbschlag * shortStayDeductionRate);
					context.PatStatus = 2;
				}
				if (context.ErsterTagZuschlag > 0 && context.Vwd >= context.ErsterTagZuschlag)
				{
					// Counts days from the threshold on: ErsterTagZuschlag 10 and Vwd 12 give 3
					// days. If a case met both conditions, PatStatus ends as 3.
					context.TageZuschlag = context.Vwd - context.ErsterTagZuschlag + 1;
					context.BewRelZuschlag = Round3((decimal)context.TageZuschlag * surchargeRate);
					context.PatStatus = 3;
				}
			}
		}
		// An individual agreement overrides EntgStatus with "01" after all rules have run, but the
		// weights and amounts below are still computed.
		if (drg.IsIndividuelleVereinbarung.GetValueOrDefault())
		{
			context.EntgStatus = "01";
		}
		if (deptType != 7 && !isDayRate)
		{
			// Example: RelGewicht 1.500 minus short-stay 0.400, plus surcharge 0.000, minus
			// transfer 0.100 gives 1.000.
			context.EffGewicht = Round3(context.RelGewicht - context.BewRelAbschlag + context.BewRelZuschlag - context.BewRelAbschlagVerl);
		}
		else
		{
			// With optionReimbursementTs the per-day weight is multiplied by the days, so 0.500
			// for 3 days gives 1.500; without it the single-day weight is kept.
			context.EffGewicht = (optionReimbursementTs ? Round3(context.RelGewicht * (decimal)context.Vwd) : context.RelGewicht);
		}
		// Deductions larger than the weight are floored at zero here.
		if (context.EffGewicht < decimal.Zero)
		{
			context.EffGewicht = decimal.Zero;
		}
		// Base revenue is weight times Basisrate rounded to cents: 1.234 * 3500 = 4319.000 gives
		// 4319.00. RelErloes is written on both paths.
		decimal relativeRevenue = Round2(CommercialRoundCurr(context.RelGewicht * context.Basisrate));
		context.RelErloes = relativeRevenue;
		if (deptType != 7 && !isDayRate)
		{
			// Each per-day rate is turned into money and rounded to cents before multiplying by
			// days: 0.045 * 3500.55 = 157.52475 rounds to 157.52, and 2 days give 315.04.
			decimal shortStayDeduction = Round2(CommercialRoundCurr(shortStayDeductionRate * context.Basisrate) * (decimal)context.TageAbschlag);
			decimal surcharge = Round2(CommercialRoundCurr(surchargeRate * context.Basisrate) * (decimal)context.TageZuschlag);
			decimal transferDeduction = Round2(CommercialRoundCurr(transferDeductionRate * context.Basisrate) * (decimal)context.TageAbschlagVerl);
			decimal prelResult = Round2(relativeRevenue - shortStayDeduction - transferDeduction + surcharge);
			context.EffErloes = prelResult;
			context.EntgAbschlag = shortStayDeduction;
			context.EntgAbschlagVerl = transferDeduction;
			context.EntgZuschlag = surcharge;
		}
		else
		{
			// Day-rate revenue with the option is the cent-rounded single-day revenue times Vwd,
			// rounded to cents again. The adjustment amounts are not written on this path.
			decimal prelResult = (optionReimbursementTs ? Round2(CommercialRoundCurr(relativeRevenue * (decimal)context.Vwd)) : relativeRevenue);
			context.EffErloes = prelResult;
		}
	}

	/// <summary>
	/// CalculateReimbursement casts to ReimbursementContext, so contexts passed to it must be of
	/// that class.
	/// </summary>
	public virtual IReimbursementContext CreateContext()
	{
		return ReimbursementContext.Instance;
	}

	/// <summary>
	/// 1 maps to the 2003 class, 2 and 3 to 2004, then runs of three up to 55 to 57 for 2022, 58 to
	/// 2023 and 59 to 2024. Any other number throws a plain Exception.
	/// </summary>
	public static IReimbursementModul CreateReimbursementModulVersion(int drgVersion, string reimbursementCatalog)
	{
		return drgVersion switch
		{
			1 => new ReimbursementModul2003(reimbursementCatalog), 
			2 => new ReimbursementModul2004(reimbursementCatalog), 
			3 => new ReimbursementModul2004(reimbursementCatalog), 
			4 => new ReimbursementModul2005(reimbursementCatalog), 
			5 => new ReimbursementModul2005(reimbursementCatalog), 
			6 => new ReimbursementModul2005(reimbursementCatalog), 
			7 => new ReimbursementModul2006(reimbursementCatalog), 
			8 => new ReimbursementModul2006(reimbursementCatalog), 
			9 => new ReimbursementModul2006(reimbursementCatalog), 
			10 => new ReimbursementModul2007(reimbursementCatalog), 
			11 => new ReimbursementModul2007(reimbursementCatalog), 
			12 => new ReimbursementModul2007(reimbursementCatalog), 
			13 => new ReimbursementModul2008(reimbursementCatalog), 
			14 => new ReimbursementModul2008(reimbursementCatalog), 
			15 => new ReimbursementModul2008(reimbursementCatalog), 
			16 => new ReimbursementModul2009(reimbursementCatalog), 
			17 => new ReimbursementModul2009(reimbursementCatalog), 
			18 => new ReimbursementModul2009(reimbursementCatalog), 
			19 => new ReimbursementModul2010(reimbursementCatalog), 
			20 => new ReimbursementModul2010(reimbursementCatalog), 
			21 => new ReimbursementModul2010(reimbursementCatalog), 
			22 => new ReimbursementModul2011(reimbursementCatalog), 
			23 => new ReimbursementModul2011(reimbursementCatalog), 
			24 => new ReimbursementModul2011(reimbursementCatalog), 
			25 => new ReimbursementModul2012(reimbursementCatalog), 
			26 => new ReimbursementModul2012(reimbursementCatalog), 
			27 => new ReimbursementModul2012(reimbursementCatalog), 
			28 => new ReimbursementModul2013(reimbursementCatalog), 
			29 => new ReimbursementModul2013(reimbursementCatalog), 
			30 => new ReimbursementModul2013(reimbursementCatalog), 
			31 => new ReimbursementModul2014(reimbursementCatalog), 
			32 => new ReimbursementModul2014(reimbursementCatalog), 
			33 => new ReimbursementModul2014(reimbursementCatalog), 
			34 => new ReimbursementModul2015(reimbursementCatalog), 
			35 => new ReimbursementModul2015(reimbursementCatalog), 
			36 => new ReimbursementModul2015(reimbursementCatalog), 
			37 => new ReimbursementModul2016(reimbursementCatalog), 
			38 => new ReimbursementModul2016(reimbursementCatalog), 
			39 => new ReimbursementModul2016(reimbursementCatalog), 
			40 => new ReimbursementModul2017(reimbursementCatalog), 
			41 => new ReimbursementModul2017(reimbursementCatalog), 
			42 => new ReimbursementModul2017(reimbursementCatalog), 
			43 => new ReimbursementModul2018(reimbursementCatalog), 
			44 => new ReimbursementModul2018(reimbursementCatalog), 
			45 => new ReimbursementModul2018(reimbursementCatalog), 
			46 => new ReimbursementModul2019(reimbursementCatalog), 
			47 => new ReimbursementModul2019(reimbursementCatalog), 
			48 => new ReimbursementModul2019(reimbursementCatalog), 
			49 => new ReimbursementModul2020(reimbursementCatalog), 
			50 => new ReimbursementModul2020(reimbursementCatalog), 
			51 => new ReimbursementModul2020(reimbursementCatalog), 
			52 => new ReimbursementModul2021(reimbursementCatalog), 
			53 => new ReimbursementModul2021(reimbursementCatalog), 
			54 => new ReimbursementModul2021(reimbursementCatalog), 
			55 => new ReimbursementModul2022(reimbursementCatalog), 
			56 => new ReimbursementModul2022(reimbursementCatalog), 
			57 => new ReimbursementModul2022(reimbursementCatalog), 
			58 => new ReimbursementModul2023(reimbursementCatalog), 
			59 => new ReimbursementModul2024(reimbursementCatalog), 
			_ => throw new Exception("Ungültige DRG-Version."), 
		};
	}

	/// <summary>
	/// Rounds half away from zero by adding or subtracting 0.5 and truncating: 2.5 gives 3, 2.4
	/// gives 2, -2.5 gives -3.
	/// </summary>
	private static int CommercialRound(double x)
	{
		x = ((!(x > 0.0)) ? (x - 0.5) : (x + 0.5));
		return (int)x;
	}

	/// <summary>
	/// Same rounding at cent precision: 1.235 becomes 123.5 + 0.5 = 124, giving 1.24, while 1.2349
	/// gives 1.23.
	/// </summary>
	private static decimal CommercialRoundCurr(decimal x)
	{
		x *= 100m;
		x = ((!(x > 0.0m)) ? (x - 0.5m) : (x + 0.5m));
		return (decimal)(int)x / 100m;
	}

	/// <summary>
	/// Builds a fresh DrgSet from the built-in resource, then merges the external catalogue over
	/// it. A built-in failure is wrapped in an IOException with the cause attached. An external
	/// failure nulls the cache so the next calculation tries again, then throws.
	/// </summary>
	private void LoadReimbursementCatalog()
	{
		try
		{
			_costweightsDrgSet = new DrgSet();
			DrgCatalogManager.Instance().MergeCostweights(_costweightsDrgSet, DrgCatalogManager.Instance().LoadCostweightSetFromResource(GetReimbursementCatalogDefault()));
		}
		catch (Exception innerException)
		{
			throw new IOException("Fehler beim Laden des internen Fallpauschalenkataloges " + GetReimbursementCatalogDefault(), innerException);
		}
		try
		{
			if (ReimbursementCatalog != null)
			{
				DrgCatalogManager.Instance().MergeCostweights(_costweightsDrgSet, ReimbursementCatalog);
			}
		}
		catch (Exception)
		{
			_costweightsDrgSet = null;
			throw new IOException("Fehler beim Laden des externen Fallpauschalenkataloges " + ReimbursementCatalog);
		}
	}

	/// <summary>
	/// Double counterpart of the decimal Round2 below, rounding half away from zero after scaling
	/// by 100.
	/// </summary>
	protected internal double Round2(double x)
	{
		return Math.Round(x * 100.0, MidpointRounding.AwayFromZero) / 100.0;
	}

	/// <summary>
	/// Two-place rounding used for all money amounts: 157.525 becomes 15752.5, rounded away from
	/// zero to 15753, giving 157.53.
	/// </summary>
	private static decimal Round2(decimal x)
	{
		return Math.Round(x * 100.0m, MidpointRounding.AwayFromZero) / 100.0m;
	}

	/// <summary>
	/// Three-place rounding used for weights and per-day rates: 0.0125 becomes 12.5, rounded to 13,
	/// giving 0.013.
	/// </summary>
	private static decimal Round3(decimal x)
	{
		return Math.Round(x * 1000.0m, MidpointRounding.AwayFromZero) / 1000.0m;
	}

	/// <summary>
	/// Double counterpart of Round3, with the same half-away-from-zero rule at three places.
	/// </summary>
	private static double Round3(double x)
	{
		return Math.Round(x * 1000.0, MidpointRounding.AwayFromZero) / 1000.0;
	}
}
