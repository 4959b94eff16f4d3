/*
 * An address row for a health insurer, mapped by EF Core. MaxLength caps the size of each text
 * column, and a required foreign key ties every address to one tEvraraHealthInsurance row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraAddress
    {
        [Key]
        public int AddressID { get; set; }

        [MaxLength(200)]
        public string NameAdditional { get; set; }

        [MaxLength(200)]
        public string Street { get; set; }

        [MaxLength(200)]
        public string StreetAdditional { get; set; }

        [MaxLength(50)]
        public string PostCode { get; set; }

        [MaxLength(50)]
        public string City { get; set; }

        [MaxLength(100)]
        public string Phone { get; set; }

        [MaxLength(100)]
        public string Fax { get; set; }

        [MaxLength(200)]
        public string EMail { get; set; }

        [Required]
        [ForeignKey("HealthInsurance")]
        public int HealthInsuranceID { get; set; }
        public virtual tEvraraHealthInsurance HealthInsurance { get; set; }

        /// <summary>
        /// The P_ columns are separate fields with their own, mostly tighter limits, such as five
        /// characters for P_PostCode against 50 for PostCode.
        /// </summary>
        [MaxLength(5)]
        public string P_PostCode { get; set; }

        [MaxLength(100)]
        public string P_City { get; set; }

        [MaxLength(20)]
        public string P_Postfach { get; set; }
    }
}
