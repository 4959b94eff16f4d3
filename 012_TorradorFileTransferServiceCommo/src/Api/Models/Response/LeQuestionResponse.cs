/*
 * Converts inspection answers from two sources into LeQuestionResponse: an AntwortResponse or a
 * stored tEvraraLeQuestionUpdate row. Both Maps copy the three appointment blocks with their
 * dates, reasons and results, plus the organisation ids and the VorgangsId. Both pass the
 * rejection reason through LeInspectionReasonOfRejection.Map. They differ in null handling, time
 * conversion and whether Id is set.
 */
using System;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeQuestionResponse:BaseResponse
{
    /// <summary>
    /// Newtonsoft.Json leaves Id out when serializing and ignores it when deserializing, so it
    /// lives only in memory.
    /// </summary>
    [JsonIgnore]
    public string Id { get; set; }
    public LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }
    public string AntwortTerminDreiBegruendung { get; set; }
    public string AntwortTerminEinsBegruendung { get; set; }
    public string AntwortTerminZweiBegruendung { get; set; }
    public string MandantOrganisationId { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string VorgangsId { get; set; }
    public DateTime? AntwortTerminDreiDat { get; set; }
    public DateTime? AntwortTerminEinsDat { get; set; }
    public DateTime? AntwortTerminZweiDat { get; set; }
    public DateTime? TerminDreiDat { get; set; }
    public DateTime? TerminEinsDat { get; set; }
    public DateTime? TerminZweiDat { get; set; }
    public bool? ErgebnisTerminZwei { get; set; }
    public bool? ErgebnisTerminEins { get; set; }
    public bool? ErgebnisTerminDrei { get; set; }
    
    /// <summary>
    /// This is the only Map that sets Id.
    /// </summary>
    public static LeQuestionResponse Map(AntwortResponse antwortResponse)
    {
        // A null input gives null here, while the other Map returns an empty instance, so callers
        // of the two must handle different results.
        if (antwortResponse == null) return null;
        var d = new LeQuestionResponse
        {
            Ablehnungsgrund = LeInspectionReasonOfRejection.Map(antwortResponse.Ablehnungsgrund),
            AntwortTerminDreiBegruendung = antwortResponse.AntwortTerminDreiBegruendung,
            AntwortTerminDreiDat = antwortResponse.AntwortTerminDreiDat?.ToLocalTime(),
            AntwortTerminEinsBegruendung = antwortResponse.AntwortTerminEinsBegruendung,
            AntwortTerminEinsDat = antwortResponse.AntwortTerminEinsDat?.ToLocalTime(),
            TerminEinsDat = antwortResponse.TerminEinsDat?.ToLocalTime(),
            AntwortTerminZweiBegruendung = antwortResponse.AntwortTerminZweiBegruendung,
            AntwortTerminZweiDat = antwortResponse.AntwortTerminZweiDat?.ToLocalTime(),
            ErgebnisTerminDrei = antwortResponse.ErgebnisTerminDrei,
            ErgebnisTerminEins = antwortResponse.ErgebnisTerminEins,
            ErgebnisTerminZwei = antwortResponse.ErgebnisTerminZwei,
            Id = antwortResponse.Id,
            MandantOrganisationId = antwortResponse.MandantOrganisationId,
            TeilnehmerOrganisationId = antwortResponse.TeilnehmerOrganisationId,
            TerminDreiDat = antwortResponse.TerminDreiDat?.ToLocalTime(),
            TerminZweiDat = antwortResponse.TerminZweiDat?.ToLocalTime(),
            VorgangsId = antwortResponse.VorgangsId
        };

        return d;
    }

    /// <summary>
    /// Dates are copied without ToLocalTime, so they keep whatever Kind and clock time the row
    /// holds, and Id is not set.
    /// </summary>
    public static LeQuestionResponse Map(tEvraraLeQuestionUpdate antwortResponse)
    {
        // A null row gives a new instance with no fields copied, not null itself.
        if (antwortResponse == null) return new LeQuestionResponse();

        return new LeQuestionResponse
        {
            Ablehnungsgrund = LeInspectionReasonOfRejection.Map(antwortResponse.Ablehnungsgrund),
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
            MandantOrganisationId = antwortResponse.MandantOrganisationId,
            TeilnehmerOrganisationId = antwortResponse.TeilnehmerOrganisationId,
            TerminDreiDat = antwortResponse.TerminDreiDat,
            TerminZweiDat = antwortResponse.TerminZweiDat,
            VorgangsId = antwortResponse.VorgangsId
        };
    }
}
