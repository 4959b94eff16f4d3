/*
 * Extends the v301Case view type with health insurer, DRG, complaint, finish, invoice and
 * import-source properties, none of which is set or read in this file.
 */
using System;

namespace Torrador.IXROVO.Database.Repositories
{
    public class Case301 : Views.v301Case
    {
        public string? IKHealthInsurance { get; set; }
        public string? HealthInsuranceName { get; set; }
        public string? DRG { get; set; }
        public int ComplaintId { get; set; }
        public bool? IsInComplaint { get; set; }
        public bool? IsComplaintFinished { get; set; }
        public DateTime? FinishedOn { get; set; }
        public DateTime? InvoiceDate { get; set; }

        public string? SourceImport
        {
            get; set;
        }
    }
}
