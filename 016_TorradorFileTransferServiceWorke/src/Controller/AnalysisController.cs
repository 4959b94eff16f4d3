/*
 * Exposes two API routes over IRepositoryAnalysis for the tenant that the base controller holds in
 * DbTenant. A GET returns the tenant's analysis entries and a POST asks the repository for a
 * refreshed result. Both routes first call InitializeDatabaseConnection and fall back to an empty
 * array or false when it fails.
 */
using Microsoft.AspNetCore.Mvc;
using Serilog.Context;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Repositories;

namespace Torrador.FileTransfer.Service.Worker.Controller;

/// <summary>
/// The analysis entries of the session's tenant (014 AnalysisClient), read and refreshed through
/// the cache of IRepositoryAnalysis.
/// </summary>
[Area("API")]
[Route("api/[controller]")]
public class AnalysisController : BaseController
{
    private readonly IRepositoryAnalysis _repositoryAnalysis;

    public AnalysisController(IServiceProvider serviceProvider, IXROVOAppDbContext database, WorkerConfiguration configuration, ConfigManager configManager,
        IRepositoryAnalysis repositoryAnalysis, ILogger<AnalysisController> logger)
        : base(serviceProvider, database, configuration, configManager, logger)
    {
        _repositoryAnalysis = repositoryAnalysis;
    }

    [HttpGet("GetAnalysis")]
    public AnalysisEntry[] GetAnalysis()
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        return InitializeDatabaseConnection() ? _repositoryAnalysis.GetAnalysis(DbTenant) : Array.Empty<AnalysisEntry>();
    }

    [HttpPost("RefreshAnalysis")]
    public bool RefreshAnalysis()
    {
        using var _ = LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");
        // The short-circuit skips the repository when the connection fails. The true argument is
        // the refresh flag, and the route reports success only when that call returns a non-null
        // result.
        return InitializeDatabaseConnection() && _repositoryAnalysis.GetAnalysis(DbTenant, true) != null;
    }
}
