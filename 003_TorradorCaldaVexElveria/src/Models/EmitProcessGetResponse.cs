/*
 * Bundles the parts of one Emit process: contact, Emit data, questions, Gutachter entries and
 * process data.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class EmitProcessGetResponse
    {
        public AnsprechpartnerResponse AnsprechpartnerData { get; set; }
        /// <summary>
        /// This is the only part created up front, so it is non-null by default while the other
        /// parts stay null.
        /// </summary>
        public EmitResponse EmitData { get; set; } = new EmitResponse();
        public FragenListResponse FragenData { get; set; }
        public GutachterResponse GutachterData { get; set; }
        public string Id { get; set; }
        public ProcessResponse LeistungserbringerProcessData { get; set; }
    }
}
