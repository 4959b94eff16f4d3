/*
 * Maps event records from the service model and from a database row into one response shape. The
 * collection overload is a lazy iterator over service events. The row overload maps a single
 * stored event and converts its Id to text. Event details come along only on the service path.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.IXROVO.Database.Tables;
    using Torrador.CaldaVex.Elveria.Models;
    using System;
    using System.Collections.Generic;

    public class LeEventDataResponse : BaseResponse
    {
        public string Context { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset the source gave, and neither Map converts it.
        /// </summary>
        public DateTimeOffset? EventDat { get; set; }

        /// <summary>
        /// On the service path this is the source's own collection reference, so changes made
        /// through either object show in both. The row path leaves it null.
        /// </summary>
        public ICollection<EventInfoData> EventInfoData { get; set; }

        public string Id { get; set; }

        public string Loginname { get; set; }

        public string MandantOrganisationId { get; set; }

        public string PrincipalId { get; set; }

        public string ReferenceId { get; set; }

        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Runs on enumeration. A null collection yields nothing, and each pass creates new
        /// response objects.
        /// </summary>
        public static IEnumerable<LeEventDataResponse> Map(ICollection<EventDataResponse> eventDatas)
        {
            if (eventDatas == null)
            {
                yield break;
            }

            foreach (EventDataResponse eventData in eventDatas)
            {
                yield return new LeEventDataResponse()
                {
                    Context = eventData.Context,
                    EventDat = eventData.EventDat,
                    EventInfoData = eventData.EventInfoData,
                    Id = eventData.Id,
                    Loginname = eventData.Loginname,
                    MandantOrganisationId = eventData.MandantOrganisationId,
                    PrincipalId = eventData.PrincipalId,
                    ReferenceId = eventData.ReferenceId,
                    TeilnehmerOrganisationId = eventData.TeilnehmerOrganisationId,
                };
            }
        }

        /// <summary>
        /// Null gives null. Id is converted with ToString, so its text follows the stored type's
        /// formatting.
        /// </summary>
        public static LeEventDataResponse Map(tEvraraLeEventDataResponse eventDataResponse)
        {
            if (eventDataResponse == null)
            {
                return null;
            }

            return new LeEventDataResponse()
            {
                Context = eventDataResponse.Context,
                EventDat = eventDataResponse.EventDat,
                Id = eventDataResponse.Id.ToString(),
                Loginname = eventDataResponse.Loginname,
                MandantOrganisationId = eventDataResponse.MandantOrganisationId,
                PrincipalId = eventDataResponse.PrincipalId,
                ReferenceId = eventDataResponse.ReferenceId,
                TeilnehmerOrganisationId = eventDataResponse.TeilnehmerOrganisationId,
            };
        }
    }
}
