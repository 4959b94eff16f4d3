/*
 * Carries only an Id and the shared process data, with no further parts.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class InformationProcessGetResponse
    {
        public string Id { get; set; }
        public ProcessResponse LeistungserbringerProcessData { get; set; }
    }

}
