using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Attributes;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Extensions;
using Hangfire.Console;

namespace Torrador.FileTransfer.Service.Common;

/// <summary>
/// Static helper methods around the <see cref="ElveriaClient"/>
/// </summary>
public static class LePortalHelper
{
    /// <summary>
    /// Get details data containing the data belonging to the process from the database
    /// </summary>
    /// <param name="vorgangsTyp">Type of the process</param>
    /// <param name="process">Process to get data for</param>
    /// <param name="logger">Logger</param>
    /// <param name="database">Database</param>
    /// <returns>Details data of the process response data</returns>
    public static async Task<LeProcessDetailsResponse> GetProcessData(
        VorgangsTyp vorgangsTyp,
        tEvraraLEProcess? process,
        ILogger logger,
        IXROVOAppDbContext database)
    {
        // Any int can be cast to VorgangsTyp, so undefined values are rejected here. As a result,
        // the default branch is reached only by defined members that have no case.
        if (!Enum.IsDefined(typeof(VorgangsTyp), vorgangsTyp))
        {
            throw new InvalidEnumArgumentException(nameof(vorgangsTyp), (int)vorgangsTyp, typeof(VorgangsTyp));
        }

        // With a null process every helper returns null, so the result still has Success true but
        // no content.
        LeProcessDetailsResponse result;

        // The awaits stay sequential because a DbContext does not support concurrent operations.
        // The searches without await run synchronously through ToList on the same context.
        switch (vorgangsTyp)
        {
            case VorgangsTyp.LepEmit:
                var emitResponse = await GetEmit(process, database).ConfigureAwait(false);
                var fragenSearchResponse = FragenSearch(process, database);
                var ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);

                result = CreateResponseForEmit(emitResponse, fragenSearchResponse, ansprechpartner,
                    CreateDescriptionObject(process), CreatePatientObject(process, vorgangsTyp));

                break;

            case VorgangsTyp.LepVDP:
                var vdpResponse = await GetVdp(process, database).ConfigureAwait(false);
                var fragenSearchResponseVdp = FragenSearch(process, database);
                var icdSearchResponse = IcdSearch(process, database);
                var opsResponse = GetOps(process, database);
                var zeResponse = ZeSearch(process, database);
                ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);

                result = CreateResponseForVdp(vdpResponse, fragenSearchResponseVdp, icdSearchResponse,
                    opsResponse, zeResponse, ansprechpartner, CreateDescriptionObject(process),
                    CreatePatientObject(process, vorgangsTyp), DocumentRequestSearch(process, database));

                break;

            case VorgangsTyp.LepAnforderung:
                var patient = CreatePatientObject(process, vorgangsTyp);
                var description = CreateDescriptionObject(process);
                ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);

                result = CreateResponseForAnforderung(patient, description,
                    ansprechpartner, DocumentRequestSearch(process, database));

                break;

            case VorgangsTyp.LepInformation:
                result = CreateResponseForInformation(CreatePatientObject(process, vorgangsTyp),
                    CreateDescriptionObject(process));

                break;

            case VorgangsTyp.LepVbt:
                // Patient is null for this type whenever the process has a LeSystemVersion.
                var patientLepVbt = CreatePatientObject(process, vorgangsTyp);
                var descriptionLepVbt = CreateDescriptionObject(process);
                ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);
                var begehungsfallLepVbt = BegehungsfallSearch(process, database);
                var antwortResponseLepVbt = await AntwortGetProcess(process, database).ConfigureAwait(false);
                var inspection = await GetInspection(process, database).ConfigureAwait(false);

                result = CreateResponseForVereinbarungBegehungstermin(patientLepVbt, descriptionLepVbt,
                    ansprechpartner, begehungsfallLepVbt, antwortResponseLepVbt, inspection);

                break;

            case VorgangsTyp.LepUbl:
                // Patient is null for this type whenever the process has a LeSystemVersion.
                var patientLepUbl = CreatePatientObject(process, vorgangsTyp);
                var descriptionLepUbl = CreateDescriptionObject(process);
                ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);
                var begehungsfallLepUbl = BegehungsfallSearch(process, database);
                inspection = await GetInspection(process, database).ConfigureAwait(false);

                result = CreateResponseForVereinbarungBegehungsliste(patientLepUbl, descriptionLepUbl,
                    ansprechpartner, begehungsfallLepUbl, inspection);

                break;

            case VorgangsTyp.LepEpg:
                var patientLepEpg = CreatePatientObject(process, vorgangsTyp);
                var descriptionLepEpg = CreateDescriptionObject(process);
                ansprechpartner = await GetAnsprechpartner(process, database).ConfigureAwait(false);

                result = CreateResponseForLepEpgList(patientLepEpg, descriptionLepEpg,
                    ansprechpartner, FragenSearch(process, database), DocumentRequestSearch(process, database),
                    VdpSearch(process, database));

                break;

            // This type carries neither patient nor description.
            case VorgangsTyp.LepStrPruefung:
                var opsResponseLepStrpruefung = GetOps(process, database);
                ansprechpartner = await GetAnsprechpartner(process, database);

                result = CreateResponseForLepStrpruefung(opsResponseLepStrpruefung,
                    ansprechpartner, GetLocations(process, database));

                break;

            // Success is false here and only the generic message is set.
            default:
                result = new LeProcessDetailsResponse
                {
                    Success = false,
                    ErrorMessage = "Es ist ein allgemeiner Fehler aufgetreten. Bitte versuchen Sie es später erneut!",
                };

                break;
        }

        return result;
    }

    /// <summary>
    /// Get essentiell data from the detail data containing the data belonging to the process from the database
    /// </summary>
    /// <param name="process">Process to get data for</param>
    /// <param name="logger">Logger</param>
    /// <param name="database">Database</param>
    /// <returns>Assigned STR-Investigation data of the process response data</returns>
    public static async Task<LeStrpruefungResponse> GetProcessData(
        tEvraraLEProcess process,
        ILogger logger,
        IXROVOAppDbContext database)
    {
        // Unlike the overload above, no process type is checked. Every part is loaded for the
        // given process.
        var res = new LeStrpruefungResponse
        {
            Ansprechpartner = await GetAnsprechpartner(process, database),
            OpsData = GetOps(process, database),
            LocationListe = GetLocations(process, database),
            LeistungbringerData = CreateProcessResponse(process),
        };

        return res;
    }

    /// <summary>
    /// Create response for LEP Vereinbarung Begehungsliste
    /// </summary>
    /// <param name="patient">Patient</param>
    /// <param name="description">Description</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="begehungsfallSearchResponse">Begehungsfall</param>
    /// <param name="begehungResponse">Begehung</param>
    /// <returns>Vereinbarung Begehungsliste response data</returns>
    private static LeProcessDetailsResponse CreateResponseForVereinbarungBegehungsliste(LePatient? patient,
        LeDescription? description, LeAnsprechpartnerResponse? ansprechpartnerResponse,
        LeBegehungsfallResponse? begehungsfallSearchResponse, LeBegehungResponse? begehungResponse)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            Patient = patient,
            Beschreibung = description,
            Ansprechpartner = ansprechpartnerResponse,
            Begehungsfall = begehungsfallSearchResponse,
            Begehung = begehungResponse,
        };
    }

    /// <summary>
    /// Create response for LE Patientenliste EPG
    /// </summary>
    /// <param name="patient">Patient</param>
    /// <param name="description">Description</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="fragenSearchResponse">Fragen</param>
    /// <param name="documentRequestSearchResponse">DocumentRequestSearch</param>
    /// <param name="vdpResponse">Vdp</param>
    /// <returns>LE Patientenliste EPG response data</returns>
    private static LeProcessDetailsResponse CreateResponseForLepEpgList(LePatient? patient, LeDescription? description,
        LeAnsprechpartnerResponse? ansprechpartnerResponse, LeFragenSearchResponse? fragenSearchResponse,
        LeDocumentRequestSearchResponse? documentRequestSearchResponse, LeVdpSearchResponse? vdpResponse)
    {
        // Only the lists are taken from the Fragen and VDP wrappers, and a null wrapper gives a
        // null list.
        return new LeProcessDetailsResponse
        {
            Success = true,
            Patient = patient,
            Beschreibung = description,
            Ansprechpartner = ansprechpartnerResponse,
            AngeforderteUnterlagen = documentRequestSearchResponse,
            FragenListe = fragenSearchResponse?.FragenListe,
            PruefanzeigeList = vdpResponse?.VdpListe,
        };
    }

    /// <summary>
    /// Create response for LE beauftragte STR-Prüfung
    /// </summary>
    /// <param name="opsResponse">OPS search result</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="locationListe">LocationListe</param>
    /// <returns>LE beauftragte STR-Prüfung response data</returns>
    private static LeProcessDetailsResponse CreateResponseForLepStrpruefung(LeOpsResponse? opsResponse,
        LeAnsprechpartnerResponse? ansprechpartnerResponse, ICollection<LeLokationDTO>? locationListe)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            OpsListe = opsResponse?.OpsListe,
            Ansprechpartner = ansprechpartnerResponse,
            LocationListe = locationListe,
        };
    }

    /// <summary>
    /// Create response for Vereinbarung Begehungstermin
    /// </summary>
    /// <param name="patient">Patient</param>
    /// <param name="description">Description</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="begehungsfallSearchResponse">Begehungsfall</param>
    /// <param name="antwortResponse">Question</param>
    /// <param name="begehungResponse">Begehung</param>
    /// <returns>Vereinbarung Begehungstermin response data</returns>
    private static LeProcessDetailsResponse CreateResponseForVereinbarungBegehungstermin(LePatient? patient,
        LeDescription? description, LeAnsprechpartnerResponse? ansprechpartnerResponse,
        LeBegehungsfallResponse? begehungsfallSearchResponse, LeQuestionResponse? antwortResponse,
        LeBegehungResponse? begehungResponse)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            Patient = patient,
            Beschreibung = description,
            Ansprechpartner = ansprechpartnerResponse,
            Begehungsfall = begehungsfallSearchResponse,
            Question = antwortResponse,
            Begehung = begehungResponse,
        };
    }

    /// <summary>
    /// Create response for Information
    /// </summary>
    /// <param name="patient">Patient</param>
    /// <param name="description">Description</param>
    /// <returns>Information response data</returns>
    private static LeProcessDetailsResponse CreateResponseForInformation(LePatient? patient, LeDescription? description)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            Patient = patient,
            Beschreibung = description,
        };
    }

    /// <summary>
    /// Create response for Anforderung
    /// </summary>
    /// <param name="patient">Patient</param>
    /// <param name="description">Description</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="documentRequestSearchResponse">Document request</param>
    /// <returns>Anforderung response data</returns>
    private static LeProcessDetailsResponse CreateResponseForAnforderung(LePatient? patient, LeDescription? description,
        LeAnsprechpartnerResponse? ansprechpartnerResponse,
        LeDocumentRequestSearchResponse? documentRequestSearchResponse)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            Patient = patient,
            Beschreibung = description,
            Ansprechpartner = ansprechpartnerResponse,
            AngeforderteUnterlagen = documentRequestSearchResponse,
        };
    }

    /// <summary>
    /// Create response for Vdp
    /// </summary>
    /// <param name="vdpResponse">Vdp</param>
    /// <param name="fragenSearchResponse">Fragen</param>
    /// <param name="icdSearchResponse">ICD search result</param>
    /// <param name="opsSearchResponse">OPS search result</param>
    /// <param name="zeSearchResponse">ZE search result</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="description">Description</param>
    /// <param name="patient">Patient</param>
    /// <param name="documentRequestSearchResponse">DocumentRequestSearch</param>
    /// <returns>Vdp response data</returns>
    private static LeProcessDetailsResponse CreateResponseForVdp(LeVdpResponse? vdpResponse,
        LeFragenSearchResponse? fragenSearchResponse, LeIcdSearchResponse? icdSearchResponse,
        LeOpsResponse? opsSearchResponse, LeZeSearchResponse? zeSearchResponse,
        LeAnsprechpartnerResponse? ansprechpartnerResponse, LeDescription? description, LePatient? patient,
        LeDocumentRequestSearchResponse? documentRequestSearchResponse)
    {
        // Only the lists are taken from the search wrappers, and a null wrapper gives a null list.
        return new LeProcessDetailsResponse
        {
            Success = true,
            Pruefanzeige = vdpResponse,
            FragenListe = fragenSearchResponse?.FragenListe,
            IcdListe = icdSearchResponse?.IcdListe,
            OpsListe = opsSearchResponse?.OpsListe,
            ZeListe = zeSearchResponse?.ZeListe,
            Ansprechpartner = ansprechpartnerResponse,
            Beschreibung = description,
            Patient = patient,
            AngeforderteUnterlagen = documentRequestSearchResponse,
        };
    }

    /// <summary>
    /// Create response for Emit
    /// </summary>
    /// <param name="emitResponse">Emit</param>
    /// <param name="fragenSearchResponse">Fragen</param>
    /// <param name="ansprechpartnerResponse">Ansprechpartner</param>
    /// <param name="description">Description</param>
    /// <param name="patient">Patient</param>
    /// <returns>Emit response data</returns>
    private static LeProcessDetailsResponse CreateResponseForEmit(LeEmitResponse? emitResponse,
        LeFragenSearchResponse? fragenSearchResponse, LeAnsprechpartnerResponse? ansprechpartnerResponse,
        LeDescription? description, LePatient? patient)
    {
        return new LeProcessDetailsResponse
        {
            Success = true,
            Ergebnismitteilung = emitResponse,
            FragenListe = fragenSearchResponse?.FragenListe,
            Ansprechpartner = ansprechpartnerResponse,
            Beschreibung = description,
            Patient = patient,
        };
    }

    /// <summary>
    /// Creates the building blocks for the static object
    /// </summary>
    /// <param name="process">Process</param>
    /// <returns>Description response object</returns>
    private static LeDescription? CreateDescriptionObject(tEvraraLEProcess? process)
    {
        if (process == null)
        {
            return null;
        }

        return new LeDescription
        {
            FreiText = process.FreiText,
            VorgangsText = process.VorgangsText,
        };
    }

    /// <summary>
    /// Creates the building blocks for the static object
    /// </summary>
    /// <param name="process">Process</param>
    /// <param name="processTyp">Process typ</param>
    /// <returns>Patient response object</returns>
    private static LePatient? CreatePatientObject(tEvraraLEProcess? process, VorgangsTyp processTyp)
    {
        if (process == null)
        {
            return null;
        }

        // UBL and VBT processes that have a LeSystemVersion get no patient at all. All other types
        // always get the full patient data.
        if (!string.IsNullOrEmpty(process.LeSystemVersion) &&
            processTyp is VorgangsTyp.LepUbl or VorgangsTyp.LepVbt)
        {
            return null;
        }

        return new LePatient
        {
            Ort = process.Ort,
            Name = process.Nachname,
            Plz = process.Plz,
            Geburtsdatum = process.Birthday,
            Kvnr = process.KVNR,
            Vorname = process.Vorname,
            Titel = process.Titel,
            Aktenzeichen = process.Aktenzeichen,
            Success = true,
            Arztnummer = process.Arztnummer,
            AufenthaltBis = process.AufenthaltBis,
            AufenthaltVon = process.AufenthaltVon,
            EntlassendeFachabteilungKey = process.EntlassendeFachabteilungKey,
            EntlassendeFachabteilungName = process.EntlassendeFachabteilungName,
            KasseIkNummer = process.KasseIkNummer,
            KhFallNr = process.KhFallNr,
            KhIkzAbrechnungsfall = process.KhIkzAbrechnungsfall,
            KhStandortnummer = process.KhStandortnummer,
            KasseName = process.KasseName,
            KhIkNr = process.KhIkNummer,
        };
    }

    /// <summary>
    /// Check in the process at le portal
    /// used when someone presses the edit button that is only visible if a user is logged in and the process is not checked out by another user
    /// </summary>
    /// <param name="process">Process to check in</param>
    /// <param name="logger">Logger</param>
    /// <param name="database">Database</param>
    /// <param name="client">Client to communicate with the portal</param>
    /// <returns>Returns the response if the request succeeded otherwise null</returns>
    public static async Task<ProcessResponse?> CheckInProcess(tEvraraLEProcess process, ILogger logger,
        IXROVOAppDbContext database, ElveriaClient? client)
    {
        if (client == null)
        {
            logger?.LogError("ElveriaClient is null");

            return null;
        }

        var request = new ProcessCheckInRequest
        {
            ExterneVorgangsNummer = process.ExterneVorgangsNummer,
            VorgangsId = process.VorgangsId,
        };

        logger?.LogDebug(
            "Checking in: {ExterneVorgangsNummer} - {VorgangsId}", request.ExterneVorgangsNummer, process.VorgangsId);

        //OK: Update answer for VBT first because it need to follow the delivery date of the contact
        #region Update Antworten (for 'LEP_VBT' in CheckIn only)

        try
        {
            // The type text is matched case-insensitively. Any failure in this block, including a
            // missing answer row, ends the check-in with null before the process itself is checked
            // in.
            if (process.VorgangsTyp.Equals("LEP_VBT", StringComparison.OrdinalIgnoreCase))
            {
                var question = await database
                    .tEvraraLeQuestionUpdate
                    .FirstOrDefaultAsync(u => u.VorgangsId == process.VorgangsId)
                    .ConfigureAwait(false);

                if (question == null)
                {
                    throw new NullReferenceException(
                        $"Unable to get tEvraraLeQuestionUpdate from database (processId: {process.VorgangsId})");
                }

                await client.ProcessAntwortUpdate(question.Map()).ConfigureAwait(false);

                //also send the begehungsset with the begehung to the le portal
                foreach (var caseSet in database.tEvraraLeInspectionCase.Where(x =>
                             x.VorgangsId == process.VorgangsId))
                {
                    // Cases are sent one at a time. If one fails, the cases already sent stay
                    // updated on the portal.
                    await client.ProcessBegehungsfallUpdate(caseSet.Map()).ConfigureAwait(false);
                }
            }
        } catch (Exception ex)
        {
            logger?.LogError("Check in of VBT {VorgangsId} failed: ", process.VorgangsId);
            logger?.LogError("Error message: {Exception}", ex.Message);

            return null;
        }
    #endregion

        #region Check in process itself

        ProcessResponse? processResponse = null;

        try
        {
            // If ProcessCheckin throws, processResponse is still null and the catch returns null.
            processResponse = await client.ProcessCheckin(request).ConfigureAwait(false);

            // Success means any status other than CHECKOUT. A response still in CHECKOUT is
            // returned at the end as well, so callers have to check BearbeitungsStatus, not only
            // null.
            if (processResponse != null && processResponse.BearbeitungsStatus != "CHECKOUT")
            {
                logger?.LogDebug("Check in done.");

                return processResponse;
            }
        } catch (Exception)
        {
            logger?.LogError(
                "Check in failed: {BearbeitungsStatus}", processResponse?.BearbeitungsStatus);

            return processResponse;
        }

        #endregion

        return processResponse;
    }

    /// <summary>
    /// Perform GutachterSearch
    /// </summary>
    /// <param name="process">Vorganglist ID</param>
    /// <param name="logger">Logger</param>
    /// <param name="client">Client to communicate with the portal</param>
    /// <returns>Returns the response if the request succeeded otherwise null</returns>
    public static async Task<GutachterResponse?> GutachterSearch(tEvraraLEProcess process, ILogger logger,
        ElveriaClient? client)
    {
        var response = await client.ProcessGutachterSearch(process.VorgangsId).ConfigureAwait(false);

        if (response != null)
        {
            logger?.LogDebug("Gutachter Search done.");

            return response;
        }

        // Reached when the portal returned nothing. The result is then null.
        logger?.LogError("Gutachter Search failed");

        return null;
    }

    /// <summary>
    /// Perform a ZE search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static LeZeSearchResponse? ZeSearch(tEvraraLEProcess? process, IXROVOAppDbContext? database)
    {
        if (process == null)
        {
            return null;
        }

        LeZeSearchResponse? response = new LeZeSearchResponse();

        response.ZeListe = database
            .tEvraraLeAdditionalCharges
            .Where(c => c.VorgangsId == process.VorgangsId)
            .Select(c => LeZeDTO.Map(c))
            .ToList();

        return response;
    }

    /// <summary>
    /// Perform a ICD search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static LeIcdSearchResponse? IcdSearch(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        LeIcdSearchResponse? response = new LeIcdSearchResponse();

        response.IcdListe = database
            .tEvraraLeICD
            .Where(i => i.VorgangsId == process.VorgangsId)
            .Select(i => LeIcdDTO.Map(i))
            .ToList();

        return response;
    }

    /// <summary>
    /// Perform a Inspection search
    /// </summary>
    /// <param name="process">Vorgangsliste ItemID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static async Task<LeBegehungResponse?> GetInspection(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        // The first matching inspection wins. No order is set, so with several rows the choice is
        // up to the database.
        return await database
            .tEvraraLeInspection
            .Where(i => i.VorgangsId == process.VorgangsId)
            .Select(i => LeBegehungResponse.Create(i))
            .FirstOrDefaultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Perform a Frage search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static LeFragenSearchResponse? FragenSearch(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        LeFragenSearchResponse? response = new LeFragenSearchResponse();

        response.FragenListe = database
            .tEvraraLeQuestion
            .Where(q => q.VorgangsId == process.VorgangsId)
            .Select(q => LeFrageDTO.Map(q))
            .ToList();

        return response;
    }

    /// <summary>
    /// Confirm the receive of a document
    /// </summary>
    /// <param name="process">Process to check in</param>
    /// <param name="logger">Logger</param>
    /// <param name="docId">Document id to confirm</param>
    /// <param name="client">Client to communicate with the portal</param>
    /// <returns>Returns the response if the request succeeded otherwise null</returns>
    public static async Task<FileResponse?> DocumentAcknowledge(tEvraraLEProcess process, ILogger logger, string docId,
        ElveriaClient? client)
    {
        // A missing client throws ArgumentNullException here, while the check-in and check-out
        // methods return null instead.
        ArgumentNullException.ThrowIfNull(client);

        var response =
            await client.DocumentAcknowledge("FILE-ACKNOWLEDGEMENT", docId, process.VorgangsId).ConfigureAwait(false);

        if (response != null)
        {
            logger?.LogDebug("Document Acknowledge done.");

            return response;
        }

        logger?.LogError("Document Acknowledge failed");

        // A null response is logged and returned as null.
        return response;
    }

    /// <summary>
    /// Perform a Emit search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns>a LeEmit search result if the process is not null otherwise null</returns>
    private static async Task<LeEmitResponse?> GetEmit(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        // The first matching row wins, and null is returned when none exists.
        return await database
            .tEvraraLeEmit
            .Where(e => e.VorgangsId == process.VorgangsId)
            .Select(e => LeEmitResponse.Map(e))
            .FirstOrDefaultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Determines the processes whose creation date marks the start of the check period of the hospital case
    /// </summary>
    /// <param name="caseIdHospital">The case id from the hospital</param>
    /// <param name="database">The database context</param>
    /// <returns>The creation dates with the corresponding hospital case id and process id, oldest first</returns>
    public static async IAsyncEnumerable<(DateTime? CheckDate, string? ComplaintCaseID, string? ProcessId)>
        GetCheckIndicatorDate(
            string? caseIdHospital,
            IXROVOAppDbContext database)
    {
        // The three queries are only built here. Every AnyAsync, AllAsync and foreach below sends
        // its own query with the same filter and ordering. A null or empty caseIdHospital matches
        // no row, because rows with an empty KhFallNr are excluded, so the sequence is then empty.
        var processVdp = database.tEvraraLEProcess
            .Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital &&
                        p.VorgangsTyp.Equals(VorgangsTyp.LepVDP.Value()))
            .OrderBy(p => p.Createdate);

        var processInformation = database.tEvraraLEProcess
            .Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital &&
                        p.VorgangsTyp.Equals(VorgangsTyp.LepInformation.Value()))
            .OrderBy(p => p.Createdate);

        var processRequirement = database.tEvraraLEProcess
            .Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital &&
                        p.VorgangsTyp.Equals(VorgangsTyp.LepAnforderung.Value()))
            .OrderBy(p => p.Createdate);

        // VDP bekannt:
        if (await processVdp.AnyAsync().ConfigureAwait(false))
        {
            // A requirement counts as earlier than the VDP only when at least one requirement
            // exists and every VDP was created after every requirement. Example: requirements on 1
            // and 3 March with a VDP on 5 March give true. Adding a requirement on 6 March makes
            // it false, and then the VDP dates are returned instead.
            var requirementBeforeVdp = await processRequirement.AnyAsync().ConfigureAwait(false) &&
                                       await processVdp
                                           .AllAsync(v => processRequirement.All(r => v.Createdate > r.Createdate))
                                           .ConfigureAwait(false);

            // Keine Anforderung vor dem VDP: der VDP ist Beginn der Frist
            if (!requirementBeforeVdp)
            {
                // Only VDP processes are returned here, even when requirement or information
                // processes exist.
                foreach (var process in processVdp)
                {
                    yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
                }

                yield break;
            }

            // Anforderung vor dem VDP und keine Information: die Anforderung ist Beginn der Frist
            if (!await processInformation.AnyAsync().ConfigureAwait(false))
            {
                // Reached only when requirements precede every VDP and no information process
                // exists. When information processes do exist, execution leaves this block, the
                // requirement is weighed against the information further down, and the VDP dates
                // are never returned.
                foreach (var process in processRequirement)
                {
                    yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
                }

                yield break;
            }
        }

        // Keine Information bekannt:
        if (!await processInformation.AnyAsync().ConfigureAwait(false))
        {
            // Reached only without any VDP. No VDP and no information leaves no start date, even
            // if requirements exist.
            yield break;
        }

        // Information bekannt und keine Anforderung:
        if (!await processRequirement.AnyAsync().ConfigureAwait(false))
        {
            // Reached only without a VDP, because a VDP with no requirement has already been
            // returned above.
            foreach (var process in processInformation)
            {
                yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
            }

            yield break;
        }

        // Anforderung und Information mit dem gleichen Datum: die Information ist Beginn der Frist
        if (await processRequirement
                .AllAsync(r => processInformation.All(i => r.Createdate == i.Createdate))
                .ConfigureAwait(false))
        {
            // The check above holds only when all requirement and all information processes share
            // one creation date. A single differing date in either list makes it false. Example:
            // requirement and information both created on 2 March return the information.
            foreach (var process in processInformation)
            {
                yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
            }

            yield break;
        }

        // Anforderung älter als jede Information: die Anforderung ist Beginn der Frist
        if (await processRequirement
                .AllAsync(r => processInformation.All(i => r.Createdate < i.Createdate))
                .ConfigureAwait(false))
        {
            // Every requirement must be strictly older than every information. Example:
            // requirements on 1 and 2 March with information on 3 March return the requirements,
            // while an added requirement on 4 March fails the check.
            foreach (var process in processRequirement)
            {
                yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
            }

            yield break;
        }

        // Remaining mixes, where some requirement is not older than some information, fall back to
        // the information dates.
        foreach (var process in processInformation)
        {
            yield return (process.Createdate, process.KhFallNr, process.VorgangsId);
        }
    }

    /// <summary>
    /// Perform a Ansprechpartner search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static async Task<LeAnsprechpartnerResponse?> GetAnsprechpartner(tEvraraLEProcess? process,
        IXROVOAppDbContext? database)
    {
        if (process == null)
        {
            return null;
        }

        // The first matching contact person wins, and null is returned when none exists.
        return await database
            .tEvraraLeContactPerson
            .Where(p => p.VorgangsId == process.VorgangsId)
            .Select(p => LeAnsprechpartnerResponse.Map(p))
            .FirstOrDefaultAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Perform a OPS search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static LeOpsResponse? GetOps(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        LeOpsResponse? response = new LeOpsResponse();

        // A null DbSet yields a null OpsListe instead of an empty list.
        response.OpsListe = database
            .tEvraraLeOPS?
            .Where(o => o.VorgangsId == process.VorgangsId)
            .Select(o => LeOpsDTO.Map(o))
            .ToList();

        return response;
    }

    /// <summary>
    /// Perform a Location search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static ICollection<LeLokationDTO>? GetLocations(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        // A null DbSet returns null, the same as a null process, while an empty table gives an
        // empty list.
        if (database.tEvraraLeLocation == null)
        {
            return null;
        }

        return database.tEvraraLeLocation
            .Where(o => o.VorgangsId == process.VorgangsId).Select(t => new LeLokationDTO().Map(t)).ToList();
    }

    /// <summary>
    /// Perform a DocumentRequestSearch search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static LeDocumentRequestSearchResponse? DocumentRequestSearch(tEvraraLEProcess? process,
        IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        LeDocumentRequestSearchResponse? response = new LeDocumentRequestSearchResponse();

        response.DocumentRequestListe = database
            .tEvraraLeDocumentRequestSearch
            .Where(s => s.VorgangsId == process.VorgangsId)
            .Select(s => LeDocumentRequestDTO.Map(s))
            .ToList();

        return response;
    }

    /// <summary>
    /// Perform a Vdp search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static async Task<LeVdpResponse?> GetVdp(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        var response = await database
            .tEvraraLeVdp
            .FirstOrDefaultAsync(v => v.VorgangsId == process.VorgangsId)
            .ConfigureAwait(false);

        // Map is called with null when the process has no VDP row.
        return LeVdpResponse.Map(response);
    }

    /// <summary>
    /// Perform a Vdp search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    /// <returns></returns>
    private static LeVdpSearchResponse? VdpSearch(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        var response = new LeVdpSearchResponse();

        // Unlike GetVdp, every VDP row of the process is returned, as a list that may be empty.
        response.VdpListe = database
            .tEvraraLeVdp
            .Where(v => v.VorgangsId == process.VorgangsId)
            .Select(v => LeVdpResponse.Map(v))
            .ToList();

        return response;
    }

    /// <summary>
    /// Check out a process
    /// </summary>
    /// <param name="process">Process ID</param>
    /// <param name="logger">Logger</param>
    /// <param name="client">Client to communicate with the portal</param>
    /// <returns>Returns the response if the request succeeded otherwise null</returns>
    public static async Task<ProcessResponse?> CheckOutProcess(tEvraraLEProcess process, ILogger logger,
        ElveriaClient? client)
    {
        // logger is used without a null check throughout this method, so it must not be null.
        logger.LogDebug(
            "Checking out: {ExterneVorgangsNummer} - {VorgangsId}", process.ExterneVorgangsNummer, process.VorgangsId);

        ProcessResponse? processResponse = null;

        if (client == null)
        {
            logger.LogCritical("Unable to check out process. Client is null");

            return null;
        }

        try
        {
            // An exception from this call leaves processResponse null, so the catch returns null.
            processResponse =
                await client.ProcessCheckout(process.ExterneVorgangsNummer, process.VorgangsId).ConfigureAwait(false);

            // Only CHECKOUT counts as success. Any other status is logged and still returned, and
            // null comes back when the portal sent nothing.
            if (processResponse?.BearbeitungsStatus == "CHECKOUT")
            {
                logger.LogDebug("Check out done.");

                return processResponse;
            }
        } catch (Exception e)
        {
            logger.LogError(e, "An error occurred during check out process!");

            if (processResponse != null)
            {
                processResponse.BearbeitungsStatus = "ERROR:EXCEPTION";
            }

            return processResponse;
        }

        logger.LogError(
            "Check out failed: {BearbeitungsStatus}", processResponse?.BearbeitungsStatus);

        return processResponse;
    }

    /// <summary>
    /// Perform a Begehungsfall search
    /// </summary>
    /// <param name="process">Vorgangsliste ItemID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static LeBegehungsfallResponse? BegehungsfallSearch(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        LeBegehungsfallResponse? response = new LeBegehungsfallResponse();

        response.BegehungsfallListe = database
            .tEvraraLeInspectionCase
            .Where(x => x.VorgangsId == process.VorgangsId)
            .Select(x => LeBegehungsfallDTO.Map(x))
            .ToList();

        return response;
    }

    /// <summary>
    /// Perform a Antwort search
    /// </summary>
    /// <param name="process">Vorgang-ID</param>
    /// <param name="database">Datenbank-Objekt</param>
    private static async Task<LeQuestionResponse?> AntwortGetProcess(tEvraraLEProcess? process, IXROVOAppDbContext database)
    {
        if (process == null)
        {
            return null;
        }

        var response = await database
            .tEvraraLeQuestionUpdate
            .FirstOrDefaultAsync(u => u.VorgangsId == process.VorgangsId)
            .ConfigureAwait(false);

        return LeQuestionResponse.Map(response);
    }

    /// <summary>
    /// Delete an uploaded document from the le portal
    /// </summary>
    /// <param name="document">Document</param>
    /// <param name="logger">Logger</param>
    /// <param name="client">Client to communicate with the portal</param>
    /// <returns>Returns a value indicating whether the delete succeeded or not</returns>
    public static async Task<bool> DeleteUploadedDocument(LeDocument document, ILogger logger, ElveriaClient? client)
    {
        const int fileAcknowledge = 60001;

        if (client == null)
        {
            logger.LogCritical("Unable to delete uploaded document. Client is null");

            return false;
        }

        logger.LogDebug(
            "Deleting uploaded document: {ExterneVorgangsNummer} - {VorgangsId}", document.ExterneVorgangsNummer,
            document.VorgangsId);

        try
        {
            var result = await client
                .DocumentDelete(document.DocumentId, document.ExterneVorgangsNummer, document.VorgangsId)
                .ConfigureAwait(false);

            // A null result is the success case. Any non-null result falls through to the failure
            // log and false.
            if (result == null)
            {
                logger.LogDebug("Deleting uploaded document done!");

                return true;
            }
        } catch (Torrador.CaldaVex.Elveria.Lib.Exceptions.ElveriaApiException elveriaException)
        {
            // This catch must stay before the general one, because C# rejects a catch for a
            // derived exception placed after its base. A portal error still counts as success when
            // its body carries the code above together with the exact message that the document is
            // not assigned to the process. That way, deleting an already deleted document returns
            // true.
            if (!string.IsNullOrEmpty(elveriaException.Response))
            {
                var response =
                    Newtonsoft.Json.JsonConvert
                        .DeserializeObject<Torrador.CaldaVex.Elveria.Lib.Classes.ElveriaUpdateProcess400Error>(
                            elveriaException.Response);

                // The property pattern also rejects a null deserialization result. The message is
                // compared ordinally and case-sensitively, so any change of wording on the portal
                // side turns this case into a failure.
                if (response is { ErrorCode: fileAcknowledge } && response.ValidationErrors.FirstOrDefault(e =>
                        e.DefaultMessage.Equals("Das gesuchte Dokument ist dem Vorgang nicht zugeordnet!")) != null)
                {
                    logger.LogWarning(
                        "The document is already deleted in LE-Portal. Document name: {DocumentName} VorgangsId: {DocumentVorgangsId}",
                        document.Name, document.VorgangsId);

                    return true;
                }
            }
        } catch (Exception e)
        {
            logger.LogError(e, "An error occurred during deleting uploaded document!");

            return false;
        }

        // Reached for a non-null result and for portal errors other than the one handled above.
        logger.LogError("Delete uploaded document failed!");

        return false;
    }

    /// <summary>
    /// Load the ExterneVorgangsnummer for the given VorgangId
    /// </summary>
    /// <param name="database">Database context</param>
    /// <param name="vorgangsId">The VorgangsId</param>
    /// <param name="stoppingToken">The stopping token</param>
    /// <returns>A task containing the ExterneVorgangsnummer</returns>
    public static async Task<string?> LoadExterneVorgangsnummer(
        IXROVOAppDbContext database,
        string vorgangsId,
        CancellationToken stoppingToken)
    {
        // Only requirement and EPG processes with a hospital case number count. The result is null
        // when none match or when the matching row has no number.
        var externeVorgangsNummer = (await database
            .tEvraraLEProcess
            .FirstOrDefaultAsync(l =>
                    (l.VorgangsTyp == VorgangsTyp.LepAnforderung.Value() ||
                     l.VorgangsTyp == VorgangsTyp.LepEpg.Value())
                    && !string.IsNullOrEmpty(l.KhFallNr)
                    && l.VorgangsId == vorgangsId,
                stoppingToken).ConfigureAwait(false))?.ExterneVorgangsNummer;

        return externeVorgangsNummer;
    }

    /// <summary>
    /// Updates the database entries for all types of complaints for which complaints are collected automatically.
    /// </summary>
    /// <param name="process">The process with the underlying process entry.</param>
    /// <param name="database">Database Context</param>
    /// <param name="logger">Logger</param>
    /// <param name="complaint">The complaint with the occurrence.</param>
    public static async Task UpdateComplaintValues(
        tEvraraLEProcess process,
        tEvraraComplaint complaint,
        IXROVOAppDbContext database,
        ILogger? logger)
    {
        const string systemUserLogin = "FTS";
        const int systemUserId = 6;

        try
        {
            Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(database.tEvraraUser);

            var systemUser = await database
                .tEvraraUser.FirstOrDefaultAsync(u => u.LogIn == systemUserLogin).ConfigureAwait(false);
            // userId stays null when no user has the FTS login, and every log entry then uses
            // systemUserId instead.
            int? userId = systemUser?.UserID;

            // Specific adjustments for LEP_ANFORDERUNG
            if (!string.IsNullOrEmpty(process.KhFallNr) && complaint != null)
            {
                // Nothing is updated unless the process has a hospital case number and a complaint
                // is given. Type names compare case-insensitively, and a null VorgangsTyp matches
                // none of the branches.
                if (process.VorgangsTyp?.Equals(VorgangsTyp.LepAnforderung.Value(),
                        StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    // A missing creation date falls back to the current time. ToLocalTime treats a
                    // value of Kind Unspecified as UTC, so such a value is shifted by the local
                    // offset before it is compared and stored.
                    var createDate = process.Createdate?.ToLocalTime() ?? DateTime.Now;
                    DateTime? vorgangdFrist = process.VorgangsFristEnde?.ToLocalTime();

                    // DateTime equality compares ticks only, not Kind. Each log entry in this
                    // method is written only when the value really changes, so repeated runs with
                    // the same data add no entries.
                    if (complaint.DocumentsOrderedOn == null ||
                        !complaint.DocumentsOrderedOn.Equals(createDate))
                    {
                        complaint.DocumentsOrderedOn = createDate;

                        await ComplaintLogger.LogSystemEntry(
                            database, userId ?? systemUserId, complaint.ComplaintID,
                                $"'Eingang Unterlagenanforderung am' wurde auf den Wert: {complaint.DocumentsOrderedOn.ToString()} geändert.")
                            .ConfigureAwait(false);
                    }

                    // Without a deadline on the process the stored planned date is left as it is.
                    // It is never cleared here.
                    if (vorgangdFrist != null &&
                        (complaint.DocumentSendPlanedOn == null ||
                         !complaint.DocumentSendPlanedOn.Equals(vorgangdFrist)))
                    {
                        complaint.DocumentSendPlanedOn =
                            process.VorgangsFristEnde?.ToLocalTime();

                        await ComplaintLogger.LogSystemEntry(
                            database, userId ?? systemUserId, complaint.ComplaintID,
                                $"'Fristende Unterlagenanforderung' wurde auf den Wert: {complaint.DocumentSendPlanedOn.ToString()} geändert.")
                            .ConfigureAwait(false);
                    }

                    // Eingang der MD Unterlagen am
                    if (!complaint.IsConfirmationOfMdDocumentsReceivedOnAutoSync)
                    {
                        Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(
                            database.tEvraraLEDocumentDescription);

                        // If several descriptions match, FirstOrDefault without ordering leaves
                        // the choice to the database.
                        var leDocumentDescription = await database.tEvraraLEDocumentDescription
                            .FirstOrDefaultAsync(d => d.VorgangsId == process.VorgangsId &&
                                                      d.OriginalFileName != null &&
                                                      d.OriginalFileName!.EndsWith("Dateiquittung.pdf")).ConfigureAwait(false);

                        // This runs only while the flag is false. The value is overwritten on
                        // every run, with null when no description ending in Dateiquittung.pdf
                        // exists, and no log entry is written for this change.
                        complaint.DocumentsReceiptEVRARAOn = leDocumentDescription?.CreateDate;
                    }

                    // Check if tEvraraComplaint is not null since current variables can be null in DataBase
                    Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                    // Update marks the whole complaint as modified, and the single save below
                    // writes every change of this branch together.
                    database.tEvraraComplaint.Update(complaint);

                    await database.SaveChangesAsync().ConfigureAwait(false);
                }
                else if (process.VorgangsTyp?.Equals(VorgangsTyp.LepVDP.Value(),
                             StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    // Eingang Prüfanzeige (Check Indikator)
                    if (complaint.CheckIndicatorAutoSync)
                    {
                        // Dates arrive oldest first. Null dates are skipped, and at most one
                        // change is written before the loop is left.
                        await foreach (var complaintInformation in GetCheckIndicatorDate(process.KhFallNr, database)
                                           .ConfigureAwait(false))
                        {
                            var checkDate = complaintInformation.CheckDate;

                            if (!checkDate.HasValue)
                            {
                                continue;
                            }

                            if (complaint.StartDateComplaint == null ||
                                !complaint.StartDateComplaint.Value.Equals(checkDate.Value))
                            {
                                complaint.StartDateComplaint = checkDate;

                                await ComplaintLogger.LogSystemEntry(
                                    database, userId ?? systemUserId, complaint.ComplaintID,
                                        $"'Eingang Prüfanzeige' wurde auf den Wert: {complaint.StartDateComplaint.ToString()} geändert.")
                                    .ConfigureAwait(false);

                                break;
                            }
                        }
                    }

                    // Beauftragung MD am
                    if (complaint.AppointmentDateMedicalServiceAutoSync)
                    {
                        Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(database.tEvraraLeVdp);

                        // Only DatumBeauftragung of the first matching VDP row is read. Which row
                        // comes first is up to the database.
                        var datumBeauftragung = await database.tEvraraLeVdp
                            .Where(v => v.VorgangsId == process.VorgangsId)
                            .Select(v => v.DatumBeauftragung).FirstOrDefaultAsync().ConfigureAwait(false);

                        // Without a date nothing changes here, and the complaint is still saved below.
                        if (datumBeauftragung.HasValue && (complaint.AppointmentDateMedicalService == null ||
                            !complaint.AppointmentDateMedicalService.Value.Equals(datumBeauftragung.Value)))
                        {
                            complaint.AppointmentDateMedicalService = datumBeauftragung;

                            await ComplaintLogger.LogSystemEntry(
                                database, userId ?? systemUserId, complaint.ComplaintID,
                                    $"'Beauftragung MD am' wurde auf den Wert: {complaint.AppointmentDateMedicalService.ToString()} geändert.")
                                .ConfigureAwait(false);
                        }
                    }

                    // Check if tEvraraComplaint is not null since current variables can be null in DataBase
                    Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                    database.tEvraraComplaint.Update(complaint);

                    await database.SaveChangesAsync().ConfigureAwait(false);
                }
                // LEP_EMIT
                else if (process.VorgangsTyp?.Equals(VorgangsTyp.LepEmit.Value(),
                             StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    // A missing creation date falls back to the current time. The early return
                    // below skips the save when the report date is unchanged.
                    var processCreateDate = (process.Createdate ?? DateTime.Now).ToLocalTime();

                    if (complaint.EntryReportDate != null && complaint.EntryReportDate.Equals(processCreateDate))
                    {
                        return;
                    }

                    complaint.EntryReportDate = processCreateDate;

                    await ComplaintLogger.LogSystemEntry(
                        database, userId ?? systemUserId, complaint.ComplaintID,
                            $"'Eingang MD Gutachten am' wurde auf den Wert: {complaint.EntryReportDate.ToString()} geändert.")
                        .ConfigureAwait(false);

                    ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                    database.tEvraraComplaint.Update(complaint);

                    await database.SaveChangesAsync().ConfigureAwait(false);
                }
                // LEP_VBT
                else if (process.VorgangsTyp?.Equals(VorgangsTyp.LepVbt.Value(),
                             StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    ArgumentNullException.ThrowIfNull(database.tEvraraLeQuestionUpdate);

                    var leQuestionUpdate = await database.tEvraraLeQuestionUpdate
                        .FirstOrDefaultAsync(u => u.VorgangsId == process.VorgangsId).ConfigureAwait(false);

                    if (leQuestionUpdate != null)
                    {
                        // The result flags are checked from three down to one, so the highest
                        // appointment with a true flag wins. A null flag counts as not set.
                        // Example: flags one and two true and three false give TerminZweiDat.
                        DateTime? termin = null;

                        if (leQuestionUpdate.ErgebnisTerminDrei == true)
                        {
                            // Letzter Termin ist Termin drei:
                            termin = leQuestionUpdate.TerminDreiDat;
                        }
                        else if (leQuestionUpdate.ErgebnisTerminZwei == true)
                        {
                            // Letzter Termin ist Termin zwei:
                            termin = leQuestionUpdate.TerminZweiDat;
                        }
                        else if (leQuestionUpdate.ErgebnisTerminEins == true)
                        {
                            // Letzter Termin ist Termin eins:
                            termin = leQuestionUpdate.TerminEinsDat;
                        }

                        // Without any confirmed appointment, neither this complaint nor the linked
                        // complaints change.
                        if (termin != null)
                        {
                            if (complaint.ExaminationOn == null ||
                                !complaint.ExaminationOn.Equals(termin))
                            {
                                complaint.ExaminationOn = termin;

                                await ComplaintLogger.LogSystemEntry(
                                    database, userId ?? systemUserId, complaint.ComplaintID,
                                        $"'Datum der Begehung' wurde auf den Wert: {complaint.ExaminationOn.ToString()} geändert.")
                                    .ConfigureAwait(false);
                            }

                            ArgumentNullException.ThrowIfNull(database.tEvraraComplaintType);

                            // type may be null when no row matches. The examination date is still
                            // written, but no type is changed.
                            tEvraraComplaintType? type = await database.tEvraraComplaintType
                                .FirstOrDefaultAsync(t => t.TypeID == 2 && t.Name.Contains("Begehung"))
                                .ConfigureAwait(false);

                            ArgumentNullException.ThrowIfNull(database.tEvraraLeInspectionCase);

                            // The cases are loaded into a list first, so the queries inside the
                            // loop do not run on the same context while this result is still being
                            // read.
                            var allInspections =
                                await database.tEvraraLeInspectionCase
                                    .Where(x => x.VorgangsId == process.VorgangsId)
                                    .ToListAsync()
                                    .ConfigureAwait(false);

                            foreach (var processAntwortUpdate in allInspections)
                            {
                                // Only inspection cases answered with true pass the date and type
                                // on to their linked complaints. The UBL branch below updates the
                                // complaints of every case.
                                if (processAntwortUpdate.Antwort == true)
                                {
                                    foreach (var complaintId in processAntwortUpdate.GetComplaintsByCaseIdHospital(
                                                 database, CancellationToken.None))
                                    {
                                        ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                                        var litem = await database
                                            .tEvraraComplaint
                                            .FirstOrDefaultAsync(m => m.ComplaintID == complaintId).ConfigureAwait(false);

                                        // Each id is loaded on its own, and ids without a
                                        // complaint row are skipped.
                                        if (litem != null)
                                        {
                                            if (litem.ExaminationOn == null ||
                                                !litem.ExaminationOn.Equals(termin))
                                            {
                                                litem.ExaminationOn = termin;

                                                await ComplaintLogger.LogSystemEntry(
                                                    database, userId ?? systemUserId, litem.ComplaintID,
                                                        $"'Datum der Begehung' wurde auf den Wert: {litem.ExaminationOn.ToString()} geändert.")
                                                    .ConfigureAwait(false);
                                            }

                                            if (type != null && (litem.TypeID == null ||
                                                                 !litem.TypeID.Equals(type.TypeID)))
                                            {
                                                litem.TypeID = type.TypeID;
                                                await ComplaintLogger.LogSystemEntry(
                                                    database, userId ?? systemUserId, litem.ComplaintID,
                                                        $"'Prüfart' wurde auf den Wert: {type.Name} geändert.")
                                                    .ConfigureAwait(false);
                                            }

                                            database.tEvraraComplaint.Update(litem);
                                        }
                                    }

                                    // This saves once per answered case, so complaints of earlier
                                    // cases stay saved if a later case fails.
                                    await database
                                        .SaveChangesAsync()
                                        .ConfigureAwait(false);
                                }
                            }

                            // The complaint of this process gets the same type after its linked
                            // complaints.
                            if (type != null && (complaint.TypeID == null ||
                                                 !complaint.TypeID.Equals(type.TypeID)))
                            {
                                complaint.TypeID = type.TypeID;
                                await ComplaintLogger.LogSystemEntry(
                                    database, userId ?? systemUserId, complaint.ComplaintID,
                                        $"'Prüfart' wurde auf den Wert: {type.Name} geändert.")
                                    .ConfigureAwait(false);
                            }

                            ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                            database.tEvraraComplaint.Update(complaint);

                            await database
                                .SaveChangesAsync()
                                .ConfigureAwait(false);
                        }
                    }
                }
                // LEP_UBL
                else if (process.VorgangsTyp?.Equals(VorgangsTyp.LepUbl.Value(),
                             StringComparison.OrdinalIgnoreCase) ?? false)
                {
                    ArgumentNullException.ThrowIfNull(database.tEvraraLeInspection);

                    var leInspection = await database.tEvraraLeInspection
                        .FirstOrDefaultAsync(l => l.VorgangsId == process.VorgangsId).ConfigureAwait(false);

                    // Only the first appointment of the first inspection row for the process is
                    // used. Without it, nothing in this branch changes.
                    var firstTermin = leInspection?.TerminEinsDat;

                    if (firstTermin != null)
                    {
                        ArgumentNullException.ThrowIfNull(database.tEvraraComplaintType);

                        tEvraraComplaintType? type = await database.tEvraraComplaintType
                            .FirstOrDefaultAsync(t => t.TypeID == 2 && t.Name.Contains("Begehung"))
                            .ConfigureAwait(false);

                        ArgumentNullException.ThrowIfNull(database.tEvraraLeInspectionCase);

                        var allInspectionCases =
                            await database.tEvraraLeInspectionCase.Where(x =>
                                    x.VorgangsId == process.VorgangsId)
                                .ToListAsync()
                                .ConfigureAwait(false);

                        // Unlike the VBT branch, every inspection case counts here, whatever its
                        // answer.
                        foreach (var currentInspectionCase in allInspectionCases)
                        {
                            foreach (var complaintId in currentInspectionCase.GetComplaintsByCaseIdHospital(
                                         database, CancellationToken.None))
                            {
                                ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                                var litem = await database
                                    .tEvraraComplaint
                                    .FirstOrDefaultAsync(m => m.ComplaintID == complaintId).ConfigureAwait(false);

                                if (litem != null)
                                {
                                    if (litem.ExaminationOn == null ||
                                        !litem.ExaminationOn.Equals(firstTermin))
                                    {
                                        litem.ExaminationOn = firstTermin;
                                        await ComplaintLogger.LogSystemEntry(
                                            database, userId ?? systemUserId, litem.ComplaintID,
                                            $"'Datum der Begehung' wurde auf den Wert: {litem.ExaminationOn.ToString()} geändert.").ConfigureAwait(false);
                                    }

                                    if (type != null && (litem.TypeID == null ||
                                                         !litem.TypeID.Equals(type.TypeID)))
                                    {
                                        litem.TypeID = type.TypeID;
                                        await ComplaintLogger.LogSystemEntry(
                                            database, userId ?? systemUserId, litem.ComplaintID,
                                            $"'Prüfart' wurde auf den Wert: {type.Name} geändert.").ConfigureAwait(false);
                                    }

                                    database.tEvraraComplaint.Update(litem);
                                }
                            }

                            // This saves once per case, so the complaints of earlier cases stay
                            // saved if a later one fails.
                            await database
                                .SaveChangesAsync()
                                .ConfigureAwait(false);
                        }

                        if (complaint.ExaminationOn == null ||
                            !complaint.ExaminationOn.Equals(firstTermin))
                        {
                            complaint.ExaminationOn = firstTermin;

                            await ComplaintLogger.LogSystemEntry(
                                database, userId ?? systemUserId, complaint.ComplaintID,
                                $"'Datum der Begehung' wurde auf den Wert: {complaint.ExaminationOn.ToString()} geändert.").ConfigureAwait(false);
                        }

                        if (type != null && (complaint.TypeID == null ||
                                             !complaint.TypeID.Equals(type.TypeID)))
                        {
                            complaint.TypeID = type.TypeID;
                            await ComplaintLogger.LogSystemEntry(
                                database, userId ?? systemUserId, complaint.ComplaintID,
                                $"'Prüfart' wurde auf den Wert: {type.Name} geändert.").ConfigureAwait(false);
                        }

                        ArgumentNullException.ThrowIfNull(database.tEvraraComplaint);

                        database.tEvraraComplaint.Update(complaint);

                        await database
                            .SaveChangesAsync()
                            .ConfigureAwait(false);
                    }
                }
            }
        } catch (Exception e)
        {
            // Every failure in this method is only logged and the caller is not told. Changes
            // written by an earlier SaveChangesAsync stay saved, which matters for the per-case
            // saves in the VBT and UBL branches.
            logger.LogError(e, "An error occurred during updating complaint values!");
        }
    }

    /// <summary>
    /// Checks if the caldaVexService is available and usable
    /// </summary>
    /// <param name="databaseTenant">Tenant</param>
    /// <param name="configuration">Configuration</param>
    /// <param name="logger">Logger</param>
    /// <param name="version">The currently running file transfer version</param>
    /// <param name="customServiceId">A custom service id that is set to the<see cref="ElveriaClient"/></param>
    /// <param name="context">Context if BG job</param>
    /// <returns>True if service is available otherwise false</returns>
    public static async Task<bool> IsCaldaVexServiceAvailable(string databaseTenant,
        WorkerConfiguration configuration, ILogger? logger, Version version,
        string customServiceId, global::Hangfire.Server.PerformContext? context = null)
    {
        try
        {
            // Every tenant config of this database tenant must pass, and the first failing one
            // returns false. When no config matches, the loop is skipped and the method returns true.
            foreach (var config in configuration.GetTenants(databaseTenant, logger))
            {
                // A null client throws and lands in the catch, which returns false. An empty
                // customServiceId keeps the client's own service id.
                var client = ElveriaUtils.CreateElveriaClient(configuration, config, logger!, version,
                                 string.IsNullOrEmpty(customServiceId) ? "default" : customServiceId, context) ??
                             throw new Exception("Unable to create elveria client");

                var systemHealthResponse = await client.SystemCheckHealth().ConfigureAwait(false);

                // Check if health response is null or if the portal reports an error
                if (systemHealthResponse == null ||
                    systemHealthResponse.ResponseStatus != SystemHealthResponseStatus.SUCCESS)
                {
                    logger.LogError("Reuqired systems are not available");

                    context?.WriteLine("Reuqired systems are not available");

                    return false;
                }

#if LE_PORTAL_OLD_LAYOUT // left out: the portal API has no file transfer version (its SystemVersion is stored as LeSystemVersion by the dataflow)
                // Check version
                var responseVersion = await client.GetPortalFileTransferVersion().ConfigureAwait(false);

                if (!Version.Equals(responseVersion, version))
                {
                    logger.LogError("Required version {PortalVersion} does not match {FileVersion}", responseVersion,
                        version);

                    context?.WriteLine($"Required version {responseVersion} does not match {version}");

                    return false;
                }
#endif
            }
        } catch (Exception e)
        {
            context?.WriteLine($"An error occurred during the request! Error: {e.Message}");

            logger?.LogError(e, "An error occurred during the request!");

            return false;
        }

        context?.WriteLine("Required systems are up and running!");

        logger.LogInformation("Required systems for le portal available");

        return true;
    }

    /// <summary>
    /// Creates the process response of the service provider from the process
    /// </summary>
    /// <param name="process">Process</param>
    /// <returns>Process response object</returns>
    internal static LeProcessResponse? CreateProcessResponse(tEvraraLEProcess? process)
    {
        if (process == null)
        {
            return null;
        }

        // Plz is cut to its first five characters, so 12345-6789 becomes 12345, and null becomes
        // empty. FristStatus is parsed case-sensitively from the stored name, and Enum.Parse
        // throws when that text is null or names no member. A missing Createdate is replaced by
        // the current time and a missing KhFallNr by an empty string.
        return new LeProcessResponse
        {
            AbschlussAm = process.AbschlussAm,
            Aktenzeichen = process.Aktenzeichen,
            Arztnummer = process.Arztnummer,
            AufenthaltBis = process.AufenthaltBis,
            AufenthaltVon = process.AufenthaltVon,
            AufnahmeNr = process.AufnahmenNr,
            Auftragsnummer = process.Auftragsnummer,
            Bearbeiter = new LeUserMetaDataDTO
            {
                FullName = process.Bearbeiter,
            },
            BearbeitungsStatus = process.BearbeitungsStatus,
            Bereich = process.Bereich,
            Betreff = process.Betreff,
            Createdat = process.Createdate ?? DateTime.Now,
            ExportiertAm = process.ExportiertAm,
            ExterneVorgangsNummer = process.ExterneVorgangsNummer,
            FristStatus = Enum.Parse<LeProcessResponseFristStatus>(process.FristStatus),
            Geburtsdatum = process.Birthday,
            GesperrtAm = process.GesperrtAm,
            KasseIkNummer = process.KasseIkNummer,
            KasseVorgangsNummer = process.KasseVorgangsNummer,
            KhFallNr = process.KhFallNr ?? string.Empty,
            Kvnr = process.KVNR,
            LeIkNummer = process.LeIkNummer,
            LeOrganisationsId = process.LeOrganisationsId,
            MandantName = process.MandantName,
            Name = process.Nachname,
            Id = process.ObjectId,
            OrganisationId = process.OrganisationId,
            OrganisationName = process.OrganisationName,
            Ort = process.Ort,
            Plz = string.IsNullOrEmpty(process.Plz)
                ? string.Empty
                : process.Plz.Length > 5
                    ? process.Plz.Substring(0, 5)
                    : process.Plz,
            ProzessKzn = process.ProzessKzn,
            Titel = process.Titel,
            Updatedat = process.Updatedate,
            Ursprung = process.Ursprung,
            VorgangsArt = process.VorgangsArt,
            VorgangsArtTyp = process.VorgangsArtTyp,
            VorgangsFristEnde = process.VorgangsFristEnde,
            VorgangsId = process.VorgangsId,
            VorgangsStatus = process.VorgangsStatus,
            VorgangsText = process.VorgangsText,
            VorgangsTyp = process.VorgangsTyp,
            VorgangsUrsprung = process.VorgangsUrsprung,
            Vorname = process.Vorname,
            KhIkNummer = process.KhIkNummer,
            KhIkzAbrechnungsfall = process.KhIkzAbrechnungsfall,
            KhStandortnummer = process.KhStandortnummer,
            KasseName = process.KasseName,
            MandantIk = process.MandantIk,
            FreiText = process.FreiText,
            EntlassendeFachabteilungKey = process.EntlassendeFachabteilungKey,
            EntlassendeFachabteilungName = process.EntlassendeFachabteilungName,
        };
    }
}
