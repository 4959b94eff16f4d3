/*
 * Audit and success rates per hospital and quarter, mapped by EF Core. Every property is mapped to
 * an explicit lowercase or underscored column name. Rates are SQL float, read as double. The key
 * is a database-generated GUID.
 */
using EntityFramework.Verify.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraAuditrate
    {
        /// <summary>
        /// EF Core treats the key as generated on insert, and the NEWID() default supplies the
        /// value.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [SqlDefaultValue(DefaultValue = "NEWID()")]
        public Guid Id { get; set; }

        [Column("year")]
        public int? Year { get; set; }

        [Column("quarter")]
        public int? Quarter { get; set; }

        /// <summary>
        /// The type name includes NULL, so the column's nullability is set in the type text itself,
        /// in line with the nullable string.
        /// </summary>
        [Column("hospitalIK", TypeName = "VARCHAR(50) NULL")]
        [MaxLength(50)]
        public string? HospitalIK { get; set; }

        [Column("hospitalName")]
        [MaxLength(150)]
        public string HospitalName { get; set; }

        [Column("MD_ID")]
        [MaxLength(50)]
        public string MdId { get; set; }

        [Column("MD_Name")]
        [MaxLength(50)]
        public string MdName { get; set; }

        /// <summary>
        /// SQL float is double precision, which maps to double. All six rate columns are nullable
        /// and may be missing.
        /// </summary>
        [Column("successRate", TypeName = "float")]
        public double? SuccessRate { get; set; }

        [Column("auditRate", TypeName = "float")]
        public double? AuditRate { get; set; }

        [Column("aus_rpq", TypeName = "float")]
        public double? Aus_Rpq { get; set; }

        [Column("sum_ap", TypeName = "float")]
        public double? Sum_ap { get; set; }

        [Column("sum_us", TypeName = "float")]
        public double? Sum_us { get; set; }

        [Column("aus_z_auf", TypeName = "float")]
        public double? Aus_z_auf { get; set; }
    }
}
