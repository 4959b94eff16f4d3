/*
 * Quarterly figures for one hospital, mapped by EF Core. Each row holds six required decimal
 * measures for a year and quarter, plus a foreign key to tEvraraStatisticHospitals.
 */
using EntityFramework.Verify.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraAuditRates
    {
        [Key]
        public int AuditRateId { get; set; }

        [Required]
        public int HospitalId { get; set; }

        [Required]
        public int ConsideredYear { get; set; }

        [Required]
        public int ConsideredQuarter { get; set; }

        /// <summary>
        /// No column type is given, so these decimals use the EF Core SQL Server default precision
        /// of (18,2).
        /// </summary>
        [Required]
        public decimal AUS_RPO { get; set; }

        [Required]
        public decimal AUS_POM { get; set; }

        [Required]
        public decimal SUM_AP { get; set; }

        [Required]
        public decimal SUM_US { get; set; }

        [Required]
        public decimal AUS_ZPQ { get; set; }

        [Required]
        public decimal AUS_Z_AUF { get; set; }


        /// <summary>
        /// The null! initializer only silences the nullable warning; EF Core sets the value when
        /// the hospital is loaded.
        /// </summary>
        [ForeignKey("HospitalId")]
        public virtual tEvraraStatisticHospitals Hospital { get; set; } = null!;
    }
}
