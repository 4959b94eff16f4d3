/*
 * Converts event detail key-value entries from the service model and from a database row into one
 * shape. The row overload also fills EventId and turns Id into text; the service overload leaves
 * EventId null.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using Torrador.IXROVO.Database.Tables;
    using Torrador.CaldaVex.Elveria.Models;
    using System.Collections.Generic;

    public class LeEventInfoData : BaseResponse
    {
        public string Id { get; set; }
        public string EventInfoKey { get; set; }
        public string EventInfoValue { get; set; }
        /// <summary>
        /// Identifies the event this entry belongs to; only the row-based Map fills it.
        /// </summary>
        public string EventId { get; set; }

        /// <summary>
        /// Lazy iterator: nothing runs until enumeration, and a null collection gives an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<LeEventInfoData> Map(ICollection<EventInfoData> eventInfoDatas)
        {
            if (eventInfoDatas == null)
            {
                yield break;
            }

            foreach (EventInfoData eventInfoData in eventInfoDatas)
            {
                yield return new LeEventInfoData()
                {
                    Id = eventInfoData.Id,
                    EventInfoKey = eventInfoData.EventInfoKey,
                    EventInfoValue = eventInfoData.EventInfoValue,
                };
            }
        }

        public static LeEventInfoData Map(tEvraraLeEventInfoData eventInfoData)
        {
            if (eventInfoData == null)
            {
                return null;
            }

            return new LeEventInfoData()
            {
                EventInfoValue = eventInfoData.EventInfoValue,
                EventId = eventInfoData.EventId,
                EventInfoKey = eventInfoData.EventInfoKey,
                Id = eventInfoData.Id.ToString(),
            };
        }
    }
}
