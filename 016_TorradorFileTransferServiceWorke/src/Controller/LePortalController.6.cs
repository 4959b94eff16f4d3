using Hangfire;
using Torrador.FileTransfer.Service.Backend.Jobs;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog.Context;
using Torrador.IXROVO.Database.DataAccess;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Models.Enums;
using Torrador.IXROVO.Common.Exceptions;
using Serilog;
using Torrador.IXROVO.Common.DataModel.SPPMData;
using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.CaldaVex.Elveria.Models.Device;
using Torrador.CaldaVex.Elveria.Models.ElveriaData;
using Torrador.CaldaVex.Elveria.Models.LE;
using Torrador.CaldaVex.Elveria.Data;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.CaldaVex.Elveria.Models.Health;
using Torrador.FileTransfer.Service.Common.Api.Models.Request.General;
using Torrador.FileTransfer.Service.Common.Api.Models.Generic;
using Torrador.FileTransfer.Service.Common.Api.Models.Response.General;
using Torrador.FileTransfer.Service.Common.Api.Models.Request.foregroundWorker;
using Torrador.CaldaVex.Elveria.Database;
using Torrador.FileTransfer.Service.Common.Api.Models.Request.basicData;
using Torrador.CaldaVex.Elveria.Services;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Torrador.IXROVO.Common.Configuration.Models;
using Torrador.IXROVO.Common.Configuration;
using Torrador.IXROVO.Common.Database.DataAccess.General;
using Torrador.IXROVO.Common.Database.Iqvia;
using Torrador.IXROVO.Common.Models;
using Torrador.CaldaVex.Elveria.Controller.Shared;
using Torrador.CaldaVex.Elveria.Models.EmailListItem;
using Torrador.CaldaVex.Elveria.Models.Payment;
using Torrador.IXROVO.Common.Cache;
using System.Runtime.InteropServices;
using static Torrador.IXROVO.Common.Extensions.StringExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog.Formatting.Json;
using Torrador.IXROVO.Common.Constants.ProxyService;

namespace Torrador.FileTransfer.Service.Worker.Controller
{
    public partial class LePortalController : BaseController
    {
        /// <summary>
        /// Lazy async stream: nothing runs, not even the log push or the database setup, until the
        /// caller starts enumerating. An empty sequence means either no match or no database
        /// connection, and callers cannot tell these apart.
        /// </summary>
        public async IAsyncEnumerable<(DateTime? createDate, string? caseIdHospital)> GetLeProcessesAsync(string caseIdHospital)
        {
            // Tags every log entry written during enumeration with the controller name and tenant.
            // The property is disposed only when the enumeration ends or is disposed.
            using var __ = LogContext.PushProperty("Instance", this.GetType().Name + "_" + DbTenant);

            // Ends the stream with no items instead of throwing when the connection cannot be set
            // up.
            if (!InitializeDatabaseConnection()) yield break;

            // The empty-string check also keeps an empty caseIdHospital from matching rows with an
            // empty case number. The whole result is loaded before the first item is yielded, so
            // the query is finished before the caller sees any data.
            var tEvraraLEProcessList = await Database.tEvraraLEProcess
                .Where(p =>
                    !string.IsNullOrEmpty(p.KhFallNr)
                    && p.KhFallNr == caseIdHospital
                    && p.VorgangsTyp == VorgangsTyp.GKVCompletion.Value()
                )
                .ToListAsync()
                .ConfigureAwait(false);

            foreach (var leProcess in tEvraraLEProcessList)
                yield return (leProcess.Createdate, leProcess.KhFallNr);
        }
    }
}
