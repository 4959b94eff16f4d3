/*
 * Carries the answers, reasons and dates for up to three appointments, plus a rejection reason and
 * a case id, and builds them from two source types. Both Map overloads return null for a null
 * source and otherwise copy every field by name. Only the AntwortResponse overload turns its dates
 * into local time; the table-row overload copies its dates unchanged.
 */
using Torrador.IXROVO.Database.Tables;
using System;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeQuestionUpdateRequest
    {
        public Client.LE_Portal.DTOs.LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }

        public string AntwortTerminDreiBegruendung { get; set; }

        public string AntwortTerminEinsBegruendung { get; set; }

        public string AntwortTerminZweiBegruendung { get; set; }

        public string VorgangsId { get; set; }

        public DateTime? AntwortTerminDreiDat { get; set; }

        public DateTime? AntwortTerminEinsDat { get; set; }

        public DateTime? AntwortTerminZweiDat { get; set; }

        public DateTime? TerminDreiDat { get; set; }

        public DateTime? TerminEinsDat { get; set; }

        public DateTime? TerminZweiDat { get; set; }

        /// <summary>
        /// These are nullable, so an appointment can have no result as well as true or false.
        /// </summary>
        public bool? ErgebnisTerminZwei { get; set; }
        public bool? ErgebnisTerminEins { get; set; }
        public bool? ErgebnisTerminDrei { get; set; }
        
        /// <summary>
        /// DateTime.ToLocalTime treats a value of Unspecified kind as UTC. For example, 10:00 UTC
        /// becomes 12:00 in a UTC+2 zone. A value that is already of Local kind stays as it is, and
        /// a null date stays null.
        /// </summary>
        public static LeQuestionUpdateRequest Map(CaldaVex.Elveria.Models.AntwortResponse antwortResponse)
        {
            if(antwortResponse == null) return null;
            return new LeQuestionUpdateRequest()
            {
                Ablehnungsgrund = Client.LE_Portal.DTOs.LeInspectionReasonOfRejection.Map(antwortResponse.Ablehnungsgrund),
                AntwortTerminDreiBegruendung = antwortResponse.AntwortTerminDreiBegruendung,
                AntwortTerminDreiDat= antwortResponse.AntwortTerminDreiDat?.ToLocalTime(),
                AntwortTerminEinsBegruendung = antwortResponse.AntwortTerminEinsBegruendung,
                AntwortTerminEinsDat = antwortResponse.AntwortTerminEinsDat?.ToLocalTime(),
                TerminEinsDat = antwortResponse.TerminEinsDat?.ToLocalTime(),
                AntwortTerminZweiBegruendung = antwortResponse.AntwortTerminZweiBegruendung,
                AntwortTerminZweiDat = antwortResponse.AntwortTerminZweiDat?.ToLocalTime(),
                ErgebnisTerminDrei = antwortResponse.ErgebnisTerminDrei,
                ErgebnisTerminEins = antwortResponse.ErgebnisTerminEins,
                ErgebnisTerminZwei = antwortResponse.ErgebnisTerminZwei,
                TerminDreiDat = antwortResponse.TerminDreiDat?.ToLocalTime(),
                TerminZweiDat = antwortResponse.TerminZweiDat?.ToLocalTime(),
                VorgangsId = antwortResponse.VorgangsId,
            };
        }

        /// <summary>
        /// This overload copies the same field list as the one above but does not call ToLocalTime,
        /// so the dates keep whatever value and kind the table row holds.
        /// </summary>
        public static LeQuestionUpdateRequest Map(tEvraraLeQuestionUpdate antwortResponse)
        {
            if (antwortResponse == null) return null;
            return new LeQuestionUpdateRequest()
            {
                Ablehnungsgrund = Client.LE_Portal.DTOs.LeInspectionReasonOfRejection.Map(antwortResponse.Ablehnungsgrund),
                AntwortTerminDreiBegruendung = antwortResponse.AntwortTerminDreiBegruendung,
                AntwortTerminDreiDat = antwortResponse.AntwortTerminDreiDat,
                AntwortTerminEinsBegruendung = antwortResponse.AntwortTerminEinsBegruendung,
                AntwortTerminEinsDat = antwortResponse.AntwortTerminEinsDat,
                TerminEinsDat = antwortResponse.TerminEinsDat,
                AntwortTerminZweiBegruendung = antwortResponse.AntwortTerminZweiBegruendung,
                AntwortTerminZweiDat = antwortResponse.AntwortTerminZweiDat,
                ErgebnisTerminDrei = antwortResponse.ErgebnisTerminDrei,
                ErgebnisTerminEins = antwortResponse.ErgebnisTerminEins,
                ErgebnisTerminZwei = antwortResponse.ErgebnisTerminZwei,
                TerminDreiDat = antwortResponse.TerminDreiDat,
                TerminZweiDat = antwortResponse.TerminZweiDat,
                VorgangsId = antwortResponse.VorgangsId
            };
        }

    }

}
