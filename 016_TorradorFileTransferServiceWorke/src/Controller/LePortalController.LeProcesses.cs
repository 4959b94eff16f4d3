/*
 * Streams, for one hospital case id, the creation date and case id of each GKV completion process
 * row in the tenant database, after tagging logs with the tenant and opening the connection.
 */
using Hangfire;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog.Context;
using Torrador.IXROVO.Database.Tables;
using Serilog;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Models.Enums;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog.Formatting.Json;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    public partial class LePortalController : BaseController
    {
        [HttpGet("GetLeProcesses/{caseIdHospital}")]
        public async IAsyncEnumerable<(DateTime? createDate, string? caseIdHospital)> GetLeProcessesAsync(string caseIdHospital)
        {
            // The log property stays pushed until the enumeration finishes or is disposed.
            using var __ = LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant);

            // If the connection can't be set up, the caller gets an empty sequence rather than an
            // error.
            if (!InitializeDatabaseConnection()) yield break;

            // An empty case id matches no rows because of the emptiness check.
            var tEvraraLEProcessList = await Database.tEvraraLEProcess
                .Where(p =>
                    !string.IsNullOrEmpty(p.KhFallNr)
                    && p.KhFallNr == caseIdHospital
                    && p.VorgangsTyp == VorgangsTyp.GKVCompletion.Value()
                )
                .ToListAsync()
                .ConfigureAwait(false);

            // All matching rows are loaded before the first tuple is yielded.
            foreach (var leProcess in tEvraraLEProcessList)
                yield return (leProcess.Createdate, leProcess.KhFallNr);
        }
    }
}
