/*
 * Holds one row of process data for a grid, one property per column. Each property carries a
 * GridColumnOrder attribute whose first argument is a ColumnNames resource key, passed as a string
 * through nameof.
 */
namespace Torrador.IXROVO.Database.Repositories;

using System;
using Torrador.IXROVO.Database.Attributes;
using Torrador.IXROVO.Database.Resources;

public class ProcessNotConfirmedEntry
{
    /// <summary>
    /// Every column passes the same five trailing arguments, so only the resource key tells the
    /// columns apart.
    /// </summary>
    [GridColumnOrder(nameof(ColumnNames.ComplaintID), true, -1, false, true, -1)]
    public int ComplaintId { get; set; }
    [GridColumnOrder(nameof(ColumnNames.CaseIDsHospital), true, -1, false, true, -1)]
    public string CaseIDsHospital { get; set; }
    [GridColumnOrder(nameof(ColumnNames.ProcessState), true, -1, false, true, -1)]
    public string ProcessState { get; set; }
    [GridColumnOrder(nameof(ColumnNames.ProcessType), true, -1, false, true, -1)]
    public string ProcessType { get; set; }
    [GridColumnOrder(nameof(ColumnNames.EventDate), true, -1, false, true, -1)]
    public DateTime EventDate { get; set; }
    /// <summary>
    /// The key follows the resource member, not the property name (ProcessFristDate for FristDate),
    /// so renaming the property leaves the key unchanged.
    /// </summary>
    [GridColumnOrder(nameof(ColumnNames.ProcessFristDate), true, -1, false, true, -1)]
    public DateTime? FristDate { get; set; }
    [GridColumnOrder(nameof(ColumnNames.ProcessFristStatus), true, -1, false, true, -1)]
    public string FristStatus { get; set; }
    [GridColumnOrder(nameof(ColumnNames.ProcessingStatus), true, -1, false, true, -1)]
    public string BearbeitungsStatus { get; set; }
    [GridColumnOrder(nameof(ColumnNames.PatientFullName), true, -1, false, true, -1)]
    public string PatientName { get; set; }
    [GridColumnOrder(nameof(ColumnNames.ProcessCreated), true, -1, false, true, -1)]
    public DateTime? ProcessCreated { get; set; }
    [GridColumnOrder(nameof(ColumnNames.HospitalIK), true, -1, false, true, -1)]
    public string IkHospital { get; set; }
}
