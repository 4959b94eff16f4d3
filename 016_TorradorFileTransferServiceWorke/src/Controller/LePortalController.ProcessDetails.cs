/*
 * Two endpoints look up LE process records in the tenant database. GetLeProcessDetails finds one
 * process by hospital case number and process type, then passes it to
 * LePortalHelper.GetProcessData to build the response. It searches with the complaint's cleaned
 * case IDs when the complaint exists, and with the request's case number otherwise. Failures come
 * back as unsuccessful responses with German messages instead of thrown exceptions.
 * GetLeProcessDates streams the create dates of GR47 processes for one case number. Both push an
 * Instance log property and must call InitializeDatabaseConnection before touching Database.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common;
using Torrador.IXROVO.Common;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Lib.Exceptions;
using Newtonsoft.Json;
using Serilog.Context;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.CaldaVex.Elveria.Lib.Classes;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    public partial class LePortalController : BaseController
    {
        [HttpPost("portal/le/details")]
        public async Task<LeProcessDetailsResponse> GetLeProcessDetails(LeProcessDetailsRequest request)
        {
            using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");

            // Declared outside the try so the catch block can report the process's VorgangsId and
            // Bearbeiter; it stays null if the exception happens before the lookup succeeds.
            tEvraraLEProcess? process = null;

            try
            {
                LeProcessDetailsResponse result;

                // Database is unusable until this succeeds, so a failed initialisation ends the
                // call with an unsuccessful response instead of an exception.
                if (!InitializeDatabaseConnection())
                {
                    result = new LeProcessDetailsResponse
                    {
                        Success = false,
                        ErrorMessage = "Ungültiger Datenbankmandant! Bitte Beanstandung erneut öffnen oder PELDERIO MD-Management neustarten!"
                    };

                    return result;
                }

                tEvraraComplaint complaint = await Database.tEvraraComplaint.FirstOrDefaultAsync(m => m.ComplaintID.Equals(request.ComplaintId)).ConfigureAwait(false);

                // First search for Aufnahmenummer, because there may be more than one FALL-NR
                if (complaint != null)
                {
                    // Takes the first process whose non-empty KhFallNr is one of the complaint's
                    // cleaned hospital case IDs and whose VorgangsTyp equals the string value of
                    // the requested type; with no ordering, which match wins among several is not
                    // defined.
                    process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(l => (!string.IsNullOrEmpty(l.KhFallNr) && complaint.GetCleanCaseIDsHospital().Any(s => s == l.KhFallNr)) && l.VorgangsTyp.Equals(EnumExtensions.Value(request.ProcessType))).ConfigureAwait(false);
                }
                else
                {
                    // Used when no complaint has the requested ID, matching directly on
                    // request.CaseIdHospital with the same type filter.
                    process = await Database.tEvraraLEProcess.FirstOrDefaultAsync(l => (!string.IsNullOrEmpty(l.KhFallNr) && request.CaseIdHospital == l.KhFallNr) && l.VorgangsTyp.Equals(EnumExtensions.Value(request.ProcessType))).ConfigureAwait(false);
                }

                if (process == null)
                {
                    result = new LeProcessDetailsResponse
                    {
                        Success = false,
                        ErrorMessage = $"LE-Portal Vorgang wurde in der Datenbank nicht gefunden! Aufnahmenummer(n): {string.Join(",", request.CaseIdHospital)} Typ: {EnumExtensions.Value(request.ProcessType)}"
                    };
                    return result;
                }

                // Success is set only after GetProcessData returns, so an exception from the
                // helper reaches the catch block with no partial success.
                result = await LePortalHelper.GetProcessData(request.ProcessType, process, Logger, Database).ConfigureAwait(false);
                result.Success = true;

                return result;
            }
            catch (Exception ex)
            {
                // Only an inner ElveriaApiException with a response body is inspected; a Elveria
                // exception thrown directly, or any other failure, falls through to the generic
                // message.
                if (ex.InnerException is ElveriaApiException elveriaException && !string.IsNullOrEmpty(elveriaException.Response))
                {
                    // The response body is read as an ElveriaUpdateProcess400Error, and error code
                    // 60001 marks a validation failure worth inspecting further.
                    ElveriaUpdateProcess400Error? elveriaApi400Response = JsonConvert.DeserializeObject<ElveriaUpdateProcess400Error>(elveriaException.Response);
                    if (elveriaApi400Response is not null && elveriaApi400Response.ErrorCode == 60001)
                    {
                        // Matches the exact German validation text; any other message with code
                        // 60001 falls through to the generic error.
                        bool isAlreadyAssigned = elveriaApi400Response.ValidationErrors.FirstOrDefault(x => x.DefaultMessage.Equals("Der Vorgang darf nur vom zugewiesenen Bearbeiter aktualisiert werden")) is not null;
                        if (isAlreadyAssigned)
                        {
                            // process is null when the failure occurred before the lookup
                            // finished, so the log then shows UNKNOWN.
                            LogError("The process is already assigned to a different user. The assigned user has to close the process manually in LE-Portal. [{vorgangsId}]", process != null ? process.VorgangsId : "UNKNOWN");

                            return new LeProcessDetailsResponse
                            {
                                Success = false,
                                ErrorMessage = $"Der Vorgang ist bereits einem anderem Benutzer zugewiesen.\n\nDer zugewiesene Benutzer muss den Vorgang manuell im LE-Portal abschließen! Benutzer: {(!string.IsNullOrEmpty(process?.Bearbeiter) ? process.Bearbeiter : "Unbekannt")}"
                            };
                        }
                    }
                }

                // Every other failure gets this generic message; the exception itself is not
                // logged in this method.
                return new LeProcessDetailsResponse
                {
                    Success = false,
                    ErrorMessage = "Es ist eine Ausnahme aufgetreten! Bitte versuchen Sie es später erneut!\n\nWeitere Details in den Log-Dateien des PELDERIO.FileTransfer.Service."
                };
            }
        }

        [HttpGet("GetLeProcessDates/{caseIdHospital}")]
        public async IAsyncEnumerable<(DateTime? CreateDate, string CaseIdHospital)> GetLeProcessDates(string caseIdHospital)
        {
            using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");

            // A failed initialisation yields an empty stream, which callers cannot tell apart from
            // a case number with no GR47 processes.
            if (!InitializeDatabaseConnection())
            {
                yield break;
            }

            // The query runs lazily as the caller consumes the stream, yielding one tuple of
            // create date and case number per matching row.
            foreach (var process in Database.tEvraraLEProcess.Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital && p.VorgangsTyp == EnumExtensions.Value(VorgangsTyp.GR47)))
            {
                yield return (process.Createdate, process.KhFallNr);
            }
        }
    }
}
