/*
 * Stores key and value pairs per EventId, keyed by an int Id. The key is capped at 100 characters
 * while the value has no cap.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables
{
    public class tEvraraLeEventInfoData
    {
        [MaxLength(100)]
        public string? EventId { get; set; }

        [MaxLength(100)]
        public string? EventInfoKey { get; set; }

        public string? EventInfoValue { get; set; }

        [Key]
        public int Id { get; set; }
    }
}
