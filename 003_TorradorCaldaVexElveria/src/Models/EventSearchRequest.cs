/*
 * Holds the filters and paging values for an event search. The filters are nullable, while Limit
 * and Offset are plain ints that default to zero.
 */
using System;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EventSearchRequest
    {
        public DateTime? EventDatFrom { get; set; }

        public DateTime? EventDatTo { get; set; }

        public int Limit { get; set; }

        public string? Loginname { get; set; }

        public int Offset { get; set; }

        public string? PrincipalId { get; set; }

        public string? ReferenceId { get; set; }

        public string? Context { get; set; }
    }
}
