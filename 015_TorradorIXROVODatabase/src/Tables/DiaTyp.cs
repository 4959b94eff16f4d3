/*
 * Entity keyed by the integer typ, with a two-character Kurztext, a Langtext of up to 20 and a
 * Drucktext of up to 10 characters, and an optional Prioritaet.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class DiaTyp
{
	[Key] public int typ { get; set; }

	[MaxLength(2)]
	[Column(TypeName = "CHAR(2) NULL")]
	public string? Kurztext { get; set; }

	[MaxLength(20)]
	[Column(TypeName = "VARCHAR(20) NULL")]
	public string? Langtext { get; set; }

	[MaxLength(10)]
	[Column(TypeName = "VARCHAR(10) NULL")]
	public string? Drucktext { get; set; }

	public short? Prioritaet { get; set; }
}
