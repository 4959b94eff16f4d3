using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// Maps a case number to a target insurer IK. No key is declared here.
    /// </summary>
    public class tEvraraCaseInsuranceMapping
    {
        public int FallNr { get; set; } // caseID int NOT NULL

        /// <summary>
        /// At most 9 characters, the same width as the IKHealthInsurance column.
        /// </summary>
        [StringLength(9)]
        [Column(TypeName = "VARCHAR(9) NULL")]
        public string ZielIK { get; set; } // IKHealthInsurance varchar(9) DEFAULT 'NULL'
    }
}
