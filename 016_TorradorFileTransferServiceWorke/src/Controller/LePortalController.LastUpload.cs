/*
 * Streams, for one tenant database, upload dates tied to a hospital case number as tuples of date,
 * case number and process id. Both iterators tag their logging with the tenant, check the database
 * connection, and yield nothing if it cannot be opened. One passes through the rows that
 * LePortalHelper.GetCheckIndicatorDate returns. The other finds the matching Elveria processes and
 * takes each one's date from its "Dateiquittung.pdf" document description.
 */
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Serilog.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    public partial class LePortalController
    {
        private async IAsyncEnumerable<(DateTime? lastUploadDate, string caseIdHospital, string sendId)> GetLastSuccessfulCaseIdHospitalFromElveria(string caseIdHospital)
        {
            // Tags every log event written during enumeration with class name and tenant; the
            // property is removed when the enumerator finishes or is disposed.
            using var ld = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");

            // A failed connection ends the stream empty instead of throwing.
            if (!InitializeDatabaseConnection())
                yield break;
            // Each helper row maps CheckDate, ComplaintCaseID and ProcessId onto the tuple
            // positions.
            await foreach (var elveriaJson in LePortalHelper.GetCheckIndicatorDate(caseIdHospital, Database).ConfigureAwait(false))
            { 
                yield return (elveriaJson.CheckDate, elveriaJson.ComplaintCaseID, elveriaJson.ProcessId);
            }
        }

        #region [  A Elveria Body and Node UploadDate ]

        /// <summary>
        /// Yields one tuple per stored Elveria process whose hospital case number matches; an empty
        /// sequence means no such process or no database connection.
        /// </summary>
        private async IAsyncEnumerable<(DateTime? lastUploadDate, string caseIdHospital, string sendId)> GetLastSuccessfulCaseIdHospitalFromElveriaAsync(string caseIdHospital)
        {
            using var ld = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");

            if (!InitializeDatabaseConnection())
                yield break;
            // A null or empty caseIdHospital matches nothing, because of the non-empty check on
            // KhFallNr.
            var portalElveriaResponseAccept =
                from p in Database.tEvraraLEProcess
                where !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr.Equals(caseIdHospital) &&
                      p.VorgangsTyp == VorgangsTyp.Elveria.Value()
                select p;
            // Loads all processes first, so the per-process queries below never run while this
            // query is still reading.
            var testAccept = await portalElveriaResponseAccept.ToListAsync().ConfigureAwait(false);

            foreach (var process in testAccept)
            {
                var uplListe =
                    from d in Database.tEvraraLEDocumentDescription
                    where d.OriginalFileName.EndsWith("Dateiquittung.pdf") &&
                          d.VorgangsId.Equals(process.VorgangsId)
                    select d;
                var response = uplListe.FirstOrDefaultAsync().ConfigureAwait(false);
                var upl = await response;

                // A process without a receipt is still yielded, with a null date.
                yield return (upl?.CreateDate, process.KhFallNr, process.VorgangsId);
            }
        }

        #endregion [  A Elveria Body and Node UploadDate ]
    }
}
