/*
 * Maps a text note on a case, linked to tEvraraCase through CaseID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraCaseNotice
    {
        public virtual tEvraraCase Case { get; set; }

        /// <summary>
        /// The attribute makes CaseID the foreign key column behind the Case navigation.
        /// </summary>
        [ForeignKey(nameof(Case))]
        public int CaseID
        {
            get; set;
        } // caseID

        [MaxLength(4000)]
        public string Notice { get; set; } // noticeText varchar(4000) NOT NULL

        public int SeqNum { get; set; }
    }
}
