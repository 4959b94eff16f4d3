/*
 * Entity whose rows hold an integer Fallnr and lfdNr plus nullable code, text and date columns. On
 * each string, the Column attribute fixes an exact CHAR or VARCHAR store type, and MaxLength
 * records the same limit in the model.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
	public class Diagnose
	{
		public int Fallnr { get; set; }

		/// <summary>
		/// CHAR columns are fixed width, so a shorter code read back may carry trailing spaces up
		/// to the declared length of six characters.
		/// </summary>
		[MaxLength(6)]
		[Column(TypeName = "CHAR(6) NULL")]
		public string? ICD9Code { get; set; }

		public short? Typ { get; set; }

		public int lfdNr { get; set; }

		[MaxLength(1)]
		[Column(TypeName = "CHAR(1) NULL")]
		public string? Lok { get; set; }

		[MaxLength(1)]
		[Column(TypeName = "CHAR(1) NULL")]
		public string? Zus { get; set; }

		[MaxLength(6)]
		[Column(TypeName = "CHAR(6) NULL")]
		public string? Code { get; set; }

		[MaxLength(6)]
		[Column(TypeName = "CHAR(6) NULL")]
		public string? ICD10Code { get; set; }

		[MaxLength(10)]
		[Column(TypeName = "CHAR(10) NULL")]
		public string? TextID { get; set; }

		[MaxLength(4)]
		[Column(TypeName = "CHAR(4) NULL")]
		public string? AbtID { get; set; }

		[MaxLength(2)]
		[Column(TypeName = "CHAR(2) NULL")]
		public string? Ursache { get; set; }

		public DateTime? AUabDat { get; set; }

		public DateTime? EingDat { get; set; }

		[MaxLength(1)]
		[Column(TypeName = "CHAR(1) NULL")]
		public string? CCL { get; set; }

		/// <summary>
		/// Nullable, so a row can hold true, false or no value at all.
		/// </summary>
		public bool? deaktiviert { get; set; }

		public DateTime? EVDat { get; set; }

		[MaxLength(3)]
		[Column(TypeName = "VARCHAR(3) NULL")]
		public string? EVGrund { get; set; }

		[MaxLength(1)]
		[Column(TypeName = "VARCHAR(1) NULL")]
		public string? Suffix { get; set; }
	}
}
