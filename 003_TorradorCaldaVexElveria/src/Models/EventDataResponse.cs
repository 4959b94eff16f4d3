/*
 * Records one event with its time, context, reference id, login name, principal id and
 * organisations, plus a list of EventInfoData entries. EventDat is nullable, so an event may carry
 * no time.
 */
using System;
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EventDataResponse
    {
        public string Context { get; set; }
        public DateTime? EventDat { get; set; }
        public IList<EventInfoData> EventInfoData { get; set; }
        public string Id { get; set; }
        public string Loginname { get; set; }
        public string MandantOrganisationId { get; set; }
        public string PrincipalId { get; set; }
        public string ReferenceId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
    }
}
