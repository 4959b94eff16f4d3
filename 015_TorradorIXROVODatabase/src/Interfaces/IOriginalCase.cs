/*
 * Contract for one imported case: identifiers, patient, admission and separation data, grouping
 * results and revenue amounts. Its child collections of fees, invoices and departments are typed
 * by their own interfaces. Every member is settable except IsPeppCase, which implementers must
 * derive. Many dates, counts and amounts are nullable, so callers must handle missing values.
 */
using System.Collections.Generic;
using System;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IOriginalCase
    {
        string PseudoDeptCode0 { get; set; }

        string PseudoDeptCode1 { get; set; }

        string PseudoDeptCode2 { get; set; }

        string PseudoDeptCode3 { get; set; }

        int CaseIdImport { get; set; }

        string IKHospital { get; set; }

        string IKEntlStandort { get; set; }

        string IKHealthInsurance { get; set; }

        string CaseIDHospital { get; set; }

        string Sex { get; set; }

        string FirstName { get; set; }

        string LastName { get; set; }

        string VersichNr { get; set; }

        DateTime? DateOfBirth { get; set; }

        string EinwArzt { get; set; }

        string AdmMode { get; set; }

        string AdmModeAddition { get; set; }

        string Entry { get; set; }

        string AdmDept { get; set; }

        DateTime? AdmDate { get; set; }

        DateTime? SepDate { get; set; }

        string SepMode { get; set; }

        string SepModeAddition { get; set; }

        int? HMV { get; set; }

        int? AdmWeight { get; set; }

        string DRG { get; set; }

        string PEPP { get; set; }

        bool? IsCanceled { get; set; }

        DateTime? ImportDate { get; set; }

        string Entgeltbereich { get; set; }

        string Debitors { get; set; }

        string VersichStatus { get; set; }

        string CardBis { get; set; }

        /// <summary>
        /// These lists hold interface types, so any class implementing IOriginalFee, such as
        /// OriginalP21FeeResult, can be added.
        /// </summary>
        IList<IOriginalFee> Fees { get; set; }

        IList<IOriginalInvoice> Invoices { get; set; }

        bool IsPeppCase { get; }

        /// <summary>
        /// LeaveDays and LOS also exist per department in IOriginalDepartment; nothing in this
        /// contract ties the case values to those.
        /// </summary>
        int? LeaveDays { get; set; }

        int? LOS { get; set; }

        int? NotPaidDays { get; set; }

        decimal? DRGFee { get; set; }

        decimal? DRGFeeP { get; set; }

        decimal? OtherFee { get; set; }

        decimal? NursingRevenue { get; set; }

        string SourceImport { get; set; }

        /// <summary>
        /// The explicit public modifier changes nothing, because interface members are public by
        /// default.
        /// </summary>
        public decimal? ZE { get; set; }

        IList<IOriginalDepartment> Departments { get; set; }
    }
}
