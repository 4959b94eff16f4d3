/*
 * Maps inspection cases between the portal and the database. A portal DTO is copied onto a
 * tEvraraLeInspectionCase row in place, and a row is turned back into an update request.
 * GetComplaintsByCaseIdHospital finds complaint ids whose hospital case id, once its 'G' suffix is
 * removed, equals the case's Kvnr, and stops early on cancellation.
 */
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeInspectionCaseExtensions
{
    public static tEvraraLeInspectionCase? Map(
        this tEvraraLeInspectionCase cse,
        LeBegehungsfallDTO? response,
        bool isModified = false,
        int? updatingUserId = null)
    {
        // A null response returns null instead of the row, so callers must check the result before
        // using it.
        if (response is null)
        {
            return null;
        }

        cse.Ablehnungsgrund = LeInspectionReasonOfRejectionExtension.GetId(response.Ablehnungsgrund);
        cse.Antwort = response.Antwort;
        cse.EntlassendeFachabteilungKey = response.EntlassendeFachabteilungKey;
        cse.EntlassendeFachabteilungName = response.EntlassendeFachabteilungName;
        cse.KasseIkNummer = response.KasseIkNummer;
        cse.KhIkzAbrechnungsfall = response.KhIkzAbrechnungsfall;
        cse.KhStandortnummer = response.KhStandortnummer;
        cse.Kvnr = response.Kvnr;
        cse.MandantOrganisationId = response.MandantOrganisationId;
        cse.TeilnehmerOrganisationId = response.TeilnehmerOrganisationId;
        cse.VorgangsId = response.VorgangsId;
        cse.Vorgangsnummer = response.Vorgangsnummer;
        // Both tracking fields are always overwritten. A call with the defaults clears IsModified
        // and sets ModifiedBy to null.
        cse.IsModified = isModified;
        cse.ModifiedBy = updatingUserId;
        // ExtId keeps the portal's id; the reverse Map sends it back as Id.
        cse.ExtId = response.Id;

        return cse;
    }

    /// <summary>
    /// The reverse copy leaves out IsModified and ModifiedBy, so the request carries only portal
    /// fields.
    /// </summary>
    public static BegehungsfallUpdateRequest Map(this tEvraraLeInspectionCase cse)
    {
        return new BegehungsfallUpdateRequest
        {
            Ablehnungsgrund = cse.Ablehnungsgrund,
            Antwort = cse.Antwort,
            EntlassendeFachabteilungKey = cse.EntlassendeFachabteilungKey,
            EntlassendeFachabteilungName = cse.EntlassendeFachabteilungName,
            KasseIkNummer = cse.KasseIkNummer,
            KhIkzAbrechnungsfall = cse.KhIkzAbrechnungsfall,
            KhStandortnummer = cse.KhStandortnummer,
            Kvnr = cse.Kvnr,
            MandantOrganisationId = cse.MandantOrganisationId,
            TeilnehmerOrganisationId = cse.TeilnehmerOrganisationId,
            VorgangsId = cse.VorgangsId,
            Vorgangsnummer = cse.Vorgangsnummer,
            Id = cse.ExtId,
        };
    }

    /// <summary>
    /// Works the same way as the process version, but matches on Kvnr and honours the token.
    /// </summary>
    public static IEnumerable<int> GetComplaintsByCaseIdHospital(
        this tEvraraLeInspectionCase inspectionCase,
        IXROVOAppDbContext database,
        CancellationToken stoppingToken)
    {
        // Nothing runs until enumeration starts. GroupBy then reads the whole projected table into
        // memory on the first step. There is no null check on the table here.
        var groupComplaintId = database.tEvraraCase.
            Select(x => new { CaseIdHospital = x.CaseIDHospital, ComplaintId = x.ComplaintID, CaseId = x.CaseID }).AsEnumerable().
            GroupBy(i => new { i.CaseIdHospital, i.ComplaintId });

        foreach (var group in groupComplaintId)
        {
            // Cancellation is checked only between groups, after the grouping has already loaded
            // every row. It ends the sequence quietly without throwing.
            if (stoppingToken.IsCancellationRequested)
            {
                yield break;
            }

            // A hospital case id "123G" becomes "123". Ids without an upper-case 'G' at the end,
            // and null ids, are skipped.
            var hospitalKvnr = group.Key.CaseIdHospital?.EndsWith('G') == true
                ? group.Key.CaseIdHospital[..^1]
                : null;
            if (string.IsNullOrEmpty(hospitalKvnr) ||
                !hospitalKvnr.Equals(
                    inspectionCase.Kvnr,
                    StringComparison.InvariantCultureIgnoreCase))
            {
                continue;
            }

            yield return group.Key.ComplaintId;
        }
    }
}
