/*
 * Entity for rows with an integer Fallnr and lfdNr that hold amounts, a date range and several
 * code columns. Amounts are decimal properties stored as MONEY, and several of them appear twice,
 * once with a DM prefix and once with an EURO prefix.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
	public class Entgelte
	{
		/// <summary>
		/// Has no length or Column attribute, so the provider's default unbounded string type
		/// applies.
		/// </summary>
		public string? Anae { get; set; }

		public short? BerechneteTage { get; set; }

		public DateTime? bisDatum { get; set; }

		[MaxLength(6)]
		[Column(TypeName = "VARCHAR(6) NULL")]
		public string? BuchSt { get; set; }

		/// <summary>
		/// MONEY holds four decimal places, and a decimal property can carry that value without the
		/// binary rounding a double would add.
		/// </summary>
		[Column(TypeName = "MONEY")]
		public decimal? DMab { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? DMBetrag { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? DMzu { get; set; }

		/// <summary>
		/// Although it is named as a count, it is stored as MONEY like the amounts, so it can hold
		/// fractional values.
		/// </summary>
		[Column(TypeName = "MONEY")]
		public decimal? DTA_Anzahl { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? DTA_Betrag { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? DTA_BetragEinzeln { get; set; }

		public int? DTA_ToB { get; set; }

		[MaxLength(10)]
		[Column(TypeName = "CHAR(10) NULL")]
		public string? EingabeEntgeltArt { get; set; }

		[MaxLength(8)]
		[Column(TypeName = "CHAR(8) NULL")]
		public string? EntgeltArt { get; set; }

		[MaxLength(6)]
		[Column(TypeName = "CHAR(6) NULL")]
		public string? EntgeltNr { get; set; }

		public int? EntgeltID { get; set; }

		/// <summary>
		/// MaxLength without a Column type: EF picks the provider's string type and sizes it to 5
		/// characters.
		/// </summary>
		[MaxLength(5)]
		public string? Entgelttypkennzeichen { get; set; }

		[MaxLength(2)]
		[Column(TypeName = "CHAR(2) NULL")]
		public string? EntgeltTyp { get; set; }

		[MaxLength(15)]
		[Column(TypeName = "VARCHAR(15) NULL")]
		public string? ErfassNr { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? EUROab { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? EUROBetrag { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? EUROzu { get; set; }

		public int Fallnr { get; set; }

		[MaxLength(2)]
		[Column(TypeName = "CHAR(2) NULL")]
		public string? HaBe { get; set; }

		[MaxLength(1)]
		[Column(TypeName = "CHAR(1) NULL")]
		public string? Heb { get; set; }

		public short? InputEURO { get; set; }

		public int lfdNr { get; set; }

		[Column(TypeName = "MONEY")]
		public decimal? ORG_Betrag { get; set; }

		[MaxLength(30)]
		[Column(TypeName = "VARCHAR(30) NULL")]
		public string? RechnungsNr { get; set; }

		/// <summary>
		/// Typed int while BerechneteTage is short, so the two day counts have different ranges.
		/// </summary>
		public int? TageOhneBerechnung { get; set; }

		public DateTime? vonDatum { get; set; }
	}
}
