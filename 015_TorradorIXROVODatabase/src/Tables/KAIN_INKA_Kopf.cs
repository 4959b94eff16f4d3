/*
 * Maps a header row of table KAIN_INKA_Kopf. The row is keyed by a database-generated NachrNr and
 * can link to a tEvraraHealthInsurance row. KAIN_INKA_PVV and KAIN_INKA_PVT rows point back to it
 * by NachrNr. It also holds creation, release and read timestamps with names, plus status fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    [Table("KAIN_INKA_Kopf")]
    public class KAIN_INKA_Kopf
    {
        /// <summary>
        /// NachrNr is an identity column. The database produces it when the row is inserted, so
        /// code that creates a header does not choose it.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int NachrNr { get; set; }
        public DateTime? ErstellDat { get; set; }
        public int Fallnr { get; set; }
        public DateTime? FreigImpDat { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? FreigImpName { get; set; }

        public DateTime? GelesenAm { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "VARCHAR(50) NULL")]
        public string? GelesenVon { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "VARCHAR(2) NULL")]
        public string? LfdNrGfall { get; set; }
        public int? MsgState { get; set; }

        [MaxLength(4)]
        [Column(TypeName = "VARCHAR(4) NULL")]
        public string? NachrTyp { get; set; }

        [MaxLength(20)]
        [Column(TypeName = "VARCHAR(20) NULL")]
        public string? ObjektId { get; set; }
        public int? Status { get; set; }

        [MaxLength(2)]
        [Column(TypeName = "VARCHAR(2) NULL")]
        public string? VKZ { get; set; }

        public int? WurdeStorniert { get; set; }
        public int? AutoUpdatedUser { get; set; }
        public DateTime? AutoUpdateDate  { get; set; }
        /// <summary>
        /// The attribute names the HealthInsurance navigation, so HealthInsuranceId stores that
        /// row's key. Both are nullable, so a header can exist with no insurance attached.
        /// </summary>
        [ForeignKey("HealthInsurance")]
        public int? HealthInsuranceId  { get; set; }
        public virtual tEvraraHealthInsurance? HealthInsurance { get; set; }
    }
}
