/*
 * Row shape with nullable ids, a modification time and two strings; the null! initializers still
 * leave each property null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database.Views;

public class ViewEvraraCasesChangedFromImport
{
	public int? ComplaintID { get; set; }
	public DateTime? ModifiedOn { get; set; }
	public int? CaseID { get; set; } = null!;

	public string? CaseIDsHospital { get; set; } = null!;

	public string? SourceImport { get; set; } = null!;
}
