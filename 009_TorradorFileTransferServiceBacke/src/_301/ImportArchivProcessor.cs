using Hangfire.Server;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Manager;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Mapper;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Backend.Processor._301;

/// <summary>
/// Takes the ANFM requests of the §301 files already archived by the import ([Archiv] and
/// [KK]/[ArchivKK] below the target folder) into tEvraraAnfmMbeg, started from the Worker's tools
/// page. A finished run is recorded as the program state "AnfmArchiv"; after that the import runs
/// again only with ForceExecute.
/// </summary>
public class ImportArchivProcessor : Import301Processor
{
    public const string ProgramStateKey = "AnfmArchiv";

    public ImportArchivProcessor(
        IServiceProvider serviceProvider,
        WorkerConfiguration workerConfiguration,
        ConfigManager configManager,
        MessageHelper301 messageHelper301,
        Import301DtoMapper<IXROVOAppDbContext> import301DtoMapper,
        ILogger<ImportArchivProcessor> logger
    )
        : base(serviceProvider, workerConfiguration, configManager, messageHelper301, import301DtoMapper, logger)
    {
    }

    /// <summary>
    /// The import that is running in this process, else null.
    /// </summary>
    public static ImportArchivProcessor? RunningInstance { get; private set; }

    public bool ForceExecute { get; set; }

    public override async Task Execute(PerformContext context, string tenantName, CancellationToken cancellationToken)
    {
        RunningInstance = this;
        try
        {
            if (!LoadConfiguration(tenantName, Logger, context))
            {
                return;
            }

            var done = await DbContext.tEvraraProgramState.AnyAsync(s => s.PropertieName == ProgramStateKey, cancellationToken)
                .ConfigureAwait(false);
            if (done && !ForceExecute)
            {
                Logger.LogInformation(context?.BackgroundJob.Id, "The ANFM archive of tenant '{TenantName}' was imported before", tenantName);
                return;
            }

            var archives = new[] { Path.Combine(TargetPath, "[Archiv]"), Path.Combine(TargetPath, "[KK]", "[ArchivKK]") };
            foreach (var file in archives.Where(Directory.Exists)
                         .SelectMany(a => Directory.EnumerateFiles(a, "*", SearchOption.AllDirectories)))
            {
                await ImportAnfmOrMbegMessage<ANFM>(DbContext, file, Logger, context, cancellationToken).ConfigureAwait(false);
            }

            if (!done)
            {
                DbContext.tEvraraProgramState.Add(new tEvraraProgramState { PropertieName = ProgramStateKey, StateDate = DateTime.Now });
                await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
        }
        finally
        {
            RunningInstance = null;
        }
    }
}
