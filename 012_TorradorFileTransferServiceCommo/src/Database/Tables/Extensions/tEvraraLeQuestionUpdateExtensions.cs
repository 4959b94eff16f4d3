/*
 * Copies question-update data between the API models and the tEvraraLeQuestionUpdate row, in both
 * directions. Two overloads fill an existing row in place and return that same instance: one takes
 * a server response, and the other takes a client update request plus a modified flag. The third
 * overload builds a new AntwortUpdateRequest from a row. The rejection reason is turned into an id
 * through GetId on the way into the row and is passed on unchanged on the way out.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;
using System;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeQuestionUpdateExtensions
{
    public static tEvraraLeQuestionUpdate Map(this tEvraraLeQuestionUpdate update, Api.Models.Response.LeQuestionResponse response)
    {
        // A null response is not an error: the row comes back unchanged, so the result is never
        // null for a non-null row.
        if (response == null)
            return update;
        update.MandantOrganisationId = response.MandantOrganisationId;
        update.VorgangsId = response.VorgangsId;
        // The row stores the id that GetId returns for the rejection reason, not the response's
        // own value.
        update.Ablehnungsgrund = Client.LE_Portal.DTOs.LeInspectionReasonOfRejectionExtension.GetId(response.Ablehnungsgrund);
        update.AntwortTerminDreiBegruendung = response.AntwortTerminDreiBegruendung;
        update.AntwortTerminDreiDat = response.AntwortTerminDreiDat;
        update.AntwortTerminEinsBegruendung = response.AntwortTerminEinsBegruendung;
        update.AntwortTerminEinsDat = response.AntwortTerminEinsDat;
        update.AntwortTerminZweiBegruendung = response.AntwortTerminZweiBegruendung;
        update.AntwortTerminZweiDat = response.AntwortTerminZweiDat;
        update.ErgebnisTerminDrei = response.ErgebnisTerminDrei;
        update.ErgebnisTerminEins = response.ErgebnisTerminEins;
        update.ErgebnisTerminZwei = response.ErgebnisTerminZwei;
        update.TerminDreiDat = response.TerminDreiDat;
        update.TerminEinsDat = response.TerminEinsDat;
        update.TerminZweiDat = response.TerminZweiDat;
        update.TeilnehmerOrganisationId = response.TeilnehmerOrganisationId;
        // The response's Id is stored as ExtId, which the third overload sends back out as Id, so
        // the row stays linked to the same remote record.
        update.ExtId = response.Id;
        return update;
    }

    /// <summary>
    /// This overload has no null check, unlike the response overload, so a null request throws
    /// NullReferenceException. It leaves MandantOrganisationId, TeilnehmerOrganisationId and ExtId
    /// untouched, so those keep whatever the row already held.
    /// </summary>
    public static tEvraraLeQuestionUpdate Map(this tEvraraLeQuestionUpdate update, LeQuestionUpdateRequest request, bool isModified)
    {
        update.VorgangsId = request.VorgangsId;
        update.Ablehnungsgrund = Client.LE_Portal.DTOs.LeInspectionReasonOfRejectionExtension.GetId(request.Ablehnungsgrund);
        update.AntwortTerminDreiBegruendung = request.AntwortTerminDreiBegruendung;
        update.AntwortTerminDreiDat = request.AntwortTerminDreiDat;
        update.AntwortTerminEinsBegruendung = request.AntwortTerminEinsBegruendung;
        update.AntwortTerminEinsDat = request.AntwortTerminEinsDat;
        update.AntwortTerminZweiBegruendung = request.AntwortTerminZweiBegruendung;
        update.AntwortTerminZweiDat = request.AntwortTerminZweiDat;
        update.ErgebnisTerminDrei = request.ErgebnisTerminDrei;
        update.ErgebnisTerminEins = request.ErgebnisTerminEins;
        update.ErgebnisTerminZwei = request.ErgebnisTerminZwei;
        update.TerminDreiDat = request.TerminDreiDat;
        update.TerminEinsDat = request.TerminEinsDat;
        update.TerminZweiDat = request.TerminZweiDat;
        // IsModified comes from the argument, not from the request, so the caller decides whether
        // this change counts as a modification.
        update.IsModified = isModified;
        return update;
    }

    public static AntwortUpdateRequest Map(this tEvraraLeQuestionUpdate question)
    {
        // Each nullable date becomes a DateTimeOffset only when it is set. new
        // DateTimeOffset(DateTime) takes its offset from the value's Kind: a Utc value gets
        // +00:00, while a Local or Unspecified value gets the machine's local offset.
        // Ablehnungsgrund is copied as the stored id, with no conversion back.
        AntwortUpdateRequest result = new AntwortUpdateRequest()
        {
            VorgangsId = question.VorgangsId,
            Ablehnungsgrund = question.Ablehnungsgrund,
            AntwortTerminDreiBegruendung = question.AntwortTerminDreiBegruendung,
            AntwortTerminDreiDat = question.AntwortTerminDreiDat == null ? null : new DateTimeOffset((DateTime)question.AntwortTerminDreiDat),
            AntwortTerminEinsBegruendung = question.AntwortTerminEinsBegruendung,
            AntwortTerminEinsDat = question.AntwortTerminEinsDat == null ? null : new DateTimeOffset((DateTime)question.AntwortTerminEinsDat),
            AntwortTerminZweiBegruendung = question.AntwortTerminZweiBegruendung,
            AntwortTerminZweiDat = question.AntwortTerminZweiDat == null ? null : new DateTimeOffset((DateTime)question.AntwortTerminZweiDat),
            ErgebnisTerminDrei = question.ErgebnisTerminDrei,
            ErgebnisTerminEins = question.ErgebnisTerminEins,
            ErgebnisTerminZwei = question.ErgebnisTerminZwei,
            TerminDreiDat = question.TerminDreiDat == null ? null : new DateTimeOffset((DateTime)question.TerminDreiDat),
            TerminEinsDat = question.TerminEinsDat == null ? null : new DateTimeOffset((DateTime)question.TerminEinsDat),
            TerminZweiDat = question.TerminZweiDat == null ? null : new DateTimeOffset((DateTime)question.TerminZweiDat),
            MandantOrganisationId = question.MandantOrganisationId,
            TeilnehmerOrganisationId = question.TeilnehmerOrganisationId,
            Id = question.ExtId
        };
        return result;
    }
}
