/*
 * Holds the inspection answer for one Vorgang. It covers three proposed appointments (Eins, Zwei,
 * Drei), each with its date, answer date, reason and nullable result, plus a rejection reason.
 */
using System;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeInspectionResponse : BaseResponse{
    public LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }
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
    /// Being bool?, each result keeps an unset value apart from an explicit false.
    /// </summary>
    public bool? ErgebnisTerminZwei { get; set; }
    public bool? ErgebnisTerminEins { get; set; }
    public bool? ErgebnisTerminDrei { get; set; }
}
