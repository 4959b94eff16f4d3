using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The Document Ignore Table
    /// </summary>
    public class tEvraraLeDocumentDownloadIgnore
    {
        /// <summary>
        /// No Key attribute, so Entity Framework maps ID to the primary key by naming convention.
        /// </summary>
        public int DocumentID { get; set; }

        public int ID { get; set; }
    }
}
