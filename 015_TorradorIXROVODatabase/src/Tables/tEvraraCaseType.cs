using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// Lookup of case types referenced by tEvraraCase.CaseTypeID; id 10 marks psychiatric cases.
    /// </summary>
    public class tEvraraCaseType
    {
        [Key]
        public int CaseTypeID { get; set; } // caseTypeID int NOT NULL

        [MaxLength(300)]
        public string Description { get; set; } // description varchar(300) DEFAULT 'NULL'

        [MaxLength(30)]
        public string Name { get; set; } // name varchar(30) DEFAULT 'NULL'
    }
}
