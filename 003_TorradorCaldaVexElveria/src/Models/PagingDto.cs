/*
 * Holds paging figures for a result: the current offset as an int and the total and filtered
 * counts as longs, each nullable.
 */
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class PagingDto
    {
        public int? CurrentOffset { get; set; }

        public long? DataMaxCount { get; set; }

        public long? FilteredDataMaxCount { get; set; }

        public string? Id { get; set; }
    }
}
