using Torrador.IXROVO.DRG.Reimbursement;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraCase
    {
        private readonly ILazyLoader _lazyLoader;
        private tEvraraDiagnosis _primaryDiagnosis;

        private List<tEvraraFee> _tEvraraFees = new List<tEvraraFee>();

        public tEvraraCase()
        { }

        public tEvraraCase(ILazyLoader lazyLoader)
        {
            _lazyLoader = lazyLoader;
        }

        
        //// NavigationProperties

        public virtual List<TransferHistorie> TransferHistorie { get; set; } = new List<TransferHistorie>();

        public virtual List<tEvraraDepartment> tEvraraDepartments { get; set; } = new List<tEvraraDepartment>();

        public virtual List<tEvraraDiagnosis> tEvraraDiagnoses { get; set; } = new List<tEvraraDiagnosis>();

        public virtual List<tEvraraInvoice> tEvraraInvoices { get; set; } = new List<tEvraraInvoice>();

        public virtual List<tEvraraProcedure>  tEvraraProcedure { get; set; } = new List<tEvraraProcedure>();

        public virtual List<Pflegesaetze> Pflegesaetzes { get; set; } = new List<Pflegesaetze>();

        public virtual tEvraraUser CreatedByUser { get; set; }

        public virtual tEvraraUser ModifiedByUser { get; set; }

        public virtual tEvraraSimulationVariant SimulationVariant { get; set; }


        /// <summary>
        /// Gets or sets the percentage discount. Discount = 100% - given value (PercentageDiscount).
        /// </summary>
        /// <value>
        /// The percentage discount.
        /// </value>
        public Double? PercentageDiscount { get; set; } = 100;


        public DateTime? AdmDate { get; set; } // AdmDate date DEFAULT 'NULL'

        [MaxLength(4)]
        [Column(TypeName = "VARCHAR(4) NULL")]
        public string AdmDept { get; set; } // admDept varchar(4) NULL DEFAULT 'NULL'

        [MaxLength(10)]
        public string AdmMode { get; set; } // admMode varchar(10) DEFAULT 'NULL'

        [MaxLength(10)]
        public string AdmModeAddition { get; set; } // AdmModeAddition varchar(10) DEFAULT 'NULL'

        public int? AdmWeight { get; set; } // AdmWeight int DEFAULT '0'

        public int? AgeInDays { get; set; } // AgeInDays int DEFAULT '0'

        public int? AgeInYears { get; set; } // AgeInYears int DEFAULT '0'

        [Key]
        public int CaseID { get; set; } // caseID int NOT NULL

        [MaxLength(50)]
        public string CaseIDHospital { get; set; } // CaseIDHospital varchar(50) DEFAULT 'NULL'

        public int? CaseIDImport { get; set; } // CaseIDImport int DEFAULT 'NULL'

        /// <summary>
        /// Reading this property loads the fees lazily but returns only the valid misc fees, so
        /// other fee types never appear through it. Reading it also overwrites DeptType with the
        /// last fee that has a non-empty DeptType.
        /// </summary>
        public virtual List<tEvraraFee> tEvraraFees
        {
            get
            {
                // A case made with the parameterless constructor (a new, imported case) has no
                // lazy loader; its fees are the ones set on it.
                var fees = _lazyLoader?.Load(this, ref _tEvraraFees) ?? _tEvraraFees;
                var validMiscFees = new List<tEvraraFee>();
                // With no fees the getter returns an empty list, not null, and DeptType stays as
                // it was.
                if (fees == null)
                {
                    return validMiscFees;
                }

                foreach (var fee in fees)
                {
                    // Wenn entgeltArt = 47120001 oder 99999999   fügt neues element validMiscFees
                    if (CheckForValidMiscFee(fee))
                    {
                        validMiscFees.Add(fee);
                    }

                    if (!string.IsNullOrEmpty(fee.DeptType))
                    {
                        // Later fees win, so DeptType ends up as the value from the last fee in
                        // load order that carries one.
                        DeptType = fee.DeptType;
                    }
                }
                
                return validMiscFees; 
            }

            // The setter stores the full unfiltered list; only the getter filters it.
            set => _tEvraraFees = value;
        }


        public virtual tEvraraCaseType CaseType { get; set; }
        [ForeignKey(nameof(CaseType))]

        public int CaseTypeID { get; set; } // CaseTypeID int NULL


        /// <summary>
        /// Complaint of the patient.
        /// </summary>
        public virtual tEvraraComplaint Complaint { get; set; }


        [ForeignKey(nameof(Complaint))]
        public int ComplaintID { get; set; } // ComplaintID int NULL

        [ForeignKey(nameof(CreatedByUser))]
        public int CreatedBy { get; set; } // createdBy int NOT NULL

        public DateTime CreatedOn { get; set; } // createdOn datetime NOT NULL

        public DateTime? DateOfBirth { get; set; } // DateOfBirth date DEFAULT 'NULL'

        [MaxLength(5)]
        [Column(TypeName = "VARCHAR(5) NULL")]
        public string DeptType { get; set; }

        [MaxLength(50)]
        public string DRG
        {
            get; set;
        }

        [Column(TypeName = "MONEY")]
        public decimal? DRGFee { get; set; } // DRGFee money DEFAULT '0.000000'

        [Column(TypeName = "MONEY")]
        public decimal? DRGFeeOriginal { get; set; } // drgFeeOriginal money NULL

        [Column(TypeName = "MONEY")]
        public decimal? DRGFeeP { get; set; } // DRGFeeP money DEFAULT '0.000000'

        [Column(TypeName = "MONEY")]
        public decimal? DRGFeePOriginal { get; set; } // drgFeePOriginal money NULL

        [MaxLength(50)]
        public string EinwArzt { get; set; } // EinwArzt varchar(50) DEFAULT 'NULL'

        [MaxLength(10)]
        public string Entry { get; set; }

        [MaxLength(50)]
        public string FirstName { get; set; } // FirstName varchar(50) DEFAULT 'NULL'

        public int? HMV { get; set; } // HMV int DEFAULT '0'


        [MaxLength(50)]
        public string IKEntlStandort { get; set; }


        /// <summary>
        /// 9 Stellige Versichertennummer mit Leerzeichen.
        /// </summary>
        [MaxLength(50)]
        public string IKHealthInsurance { get; set; }


        /// <summary>
        /// 9 Stellige Hospital aus case... mit Leerzeichen.
        /// </summary>
        [MaxLength(50)]
        public string IKHospital { get; set; }

        public DateTime? ImportDate { get; set; } // ImportDate datetime DEFAULT 'NULL'

        public bool IsCanceled { get; set; } // IsCanceled int NOT NULL

        [MaxLength(50)]
        public string LastName { get; set; } // LastName varchar(50) DEFAULT 'NULL'

        public int? LOS { get; set; } // los smallint DEFAULT 'NULL'

        public int? LOScalculated { get; set; } // LOScalculated int NULL

        public bool? LOSChangedByUser { get; set; } // LOSChangedByUser int

        [ForeignKey(nameof(ModifiedByUser))]
        public int ModifiedBy { get; set; } // modifiedBy int NOT NULL

        public DateTime ModifiedOn { get; set; } // modifiedOn datetime NOT NULL

        public int? NotPaidDays { get; set; } // NotPaidDays int NULL

        [Column(TypeName = "MONEY")]
        public decimal? NursingRevenue { get; set; } // nursingRevenue money DEFAULT 'NULL'

        [Column(TypeName = "MONEY")]
        public decimal? NursingRevenueOriginal { get; set; } // NursingRevenueOriginal money NULL

        [Column(TypeName = "MONEY")]
        public decimal? OtherFee { get; set; } // OtherFee money NULL

        [Column(TypeName = "MONEY")]
        public decimal? OtherFeeOriginal { get; set; } // otherFeeOriginal money NULL

        [MaxLength(50)]
        public string PEPP
        {
            get; set;
        }

        public int? PflLOS { get; set; } // pflLOS smallint DEFAULT 'NULL'

        public DateTime? SepDate { get; set; } // SepDate date DEFAULT 'NULL'

        [MaxLength(10)]
        public string SepMode { get; set; } // sepMode varchar(10) DEFAULT 'NULL'

        [MaxLength(10)]
        public string SepModeAddition { get; set; } // SepModeAddition varchar(10) DEFAULT 'NULL'

        [MaxLength(1)]
        [Column(TypeName = "CHAR(1) NULL")]
        public string Sex { get; set; } // Sex char(1) DEFAULT 'NULL'

        public int SimVarID { get; set; } // simVarID int NOT NULL

        [MaxLength(10)]
        public string SourceImport { get; set; }

        [Column(TypeName = "MONEY")]
        public decimal SumFee { get; set; } // sumFee money NOT NULL

        [Column(TypeName = "MONEY")]
        public decimal? Surcharge { get; set; } // Surcharge money DEFAULT 'NULL'

        [Column(TypeName = "MONEY")]
        public decimal? SurchargeManual { get; set; } // SurchargeManual money DEFAULT 'NULL'

        public int? SurchargeManualEditBy { get; set; } // SurchargeManualEditBy int NULL


        [ForeignKey(nameof(SurchargeManualEditBy))]
        public virtual tEvraraUser SurchargeManualEditByUser
        {
            get; set;
        } // SurchargeManualEditBy int NULL

        [MaxLength(50)]
        public string VersichNr { get; set; } // VersichNr varchar(50) DEFAULT 'NULL'

        [Column(TypeName = "MONEY")]
        public decimal? ZE { get; set; } // ZE money DEFAULT 'NULL'

        [Column(TypeName = "MONEY")]
        public decimal? ZEOriginal { get; set; } // zeOriginal money NULL


        [NotMapped]
        public decimal? CostWeight
        {
            get
            {
                // Computed on every read and never stored. It depends on DeptType, which the
                // tEvraraFees getter may have changed, so the result can differ before and after the
                // fees are read.
                return Torrador.IXROVO.DRG.Reimbursement.CaseCostWeightCalculation.Instance.Calculate(LOS, AdmDate, SepDate, LeaveDays, this.DRG,
                Entry, DeptType, CaseIDHospital, SepMode, AdmMode);
            }
        }

        /// <summary>
        /// Gets the primary diagnosis.
        /// </summary>
        [NotMapped]
        public tEvraraDiagnosis PrimaryDiagnosis
        {
            get
            {
                // The first diagnosis flagged IsHD is cached. Later changes to tEvraraDiagnoses are
                // not seen until the setter replaces the cached value; if none is flagged, null is
                // returned and the lookup repeats on the next read.
                return _primaryDiagnosis ?? (_primaryDiagnosis = tEvraraDiagnoses.FirstOrDefault(d => d.IsHD));
            }
            set
            {
                _primaryDiagnosis = value;
            }
        }

        /// <summary>
        /// Gets or sets the leave days.
        /// </summary>
        /// <value>
        /// The leave days.
        /// </value>
        public int? LeaveDays { get; set; } // Urlaubstage

        /// <summary>
        /// true if the case has an PEPP Fee(s).
        /// </summary>
        [NotMapped]
        public bool IsPeppCase
        {
            get
            {
                // Two routes make a case psychiatric. One is admission in 2019 or later with
                // admission mode "01" or "02" and a hospital case id ending in "_PSY", ignoring
                // case and surrounding spaces. The other is CaseTypeID 10.
                if (AdmDate != null && AdmDate.Value.Year >= 2019 && AdmMode != null)
                {
                    if (AdmMode.Equals("01") || AdmMode.Equals("02"))
                    {
                        if (CaseIDHospital != null && CaseIDHospital.Trim().EndsWith("_PSY", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }

                // CaseTypeID 10 alone also marks the case psychiatric, whatever the admission
                // data.
                return CaseTypeID == 10;
            }
        }

        /// <summary>
        /// checks for valid misc entgelt/fee
        /// </summary>
        /// <param name="fee">fee from tmdkFee table</param>
        /// <returns>if fee is valid misc fee then TRUE, otherwise FALSE.</returns>
        public bool CheckForValidMiscFee(tEvraraFee fee)
        {
            // A fee without EntgeltArt is never a valid misc fee.
            if (fee.EntgeltArt == null)
            {
                return false;
            }

            // Only the two codes can qualify, after trimming. Each one also needs an import case
            // id and a Pflegesaetze entry with the same code; the Pflegesaetze code is compared
            // untrimmed.
            switch (fee.EntgeltArt.Trim())
            {
                case "47120001":
                    if (CaseIDImport.HasValue)
                    {
                        return Pflegesaetzes.Any(p => p.EntgeltArt == "47120001");
                    }
                    return false;
                case "99999999":
                    if (CaseIDImport.HasValue)
                    {
                        return Pflegesaetzes.Any(p => p.EntgeltArt == "99999999");
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Zuschlag Fall-Pflegesatzerlös => if this fee considered for this case or not.
        /// </summary>
        /// <param name="invoiceIdHospital">The invoice identifier hospital.</param>
        public bool ConsiderFeeForNursingRevenue(string invoiceIdHospital)
        {
            // The fee counts unless some invoice id contains "st" and, after lowercasing and
            // removing every "st", equals invoiceIdHospital. Example: invoice "123ST" becomes
            // "123", so the fee with id "123" is not counted. The comparison is case-sensitive on
            // the argument, so "123" matches but an argument with capitals never does. With no
            // invoices, or none with an id, the result is true.
            return tEvraraInvoices.Where(t => t.InvoiceIDHospital != null)
                               .All(t => invoiceIdHospital != t.InvoiceIDHospital.ToLower().Replace("st", "")
                                      || !t.InvoiceIDHospital.ToLower().Contains("st"));
        }
    }
}
