/*
 * Declares one asynchronous method that takes a context, an AutoMapper mapper, a logger and the
 * import date, file name and hash, and returns an ISuccessOrErrors outcome.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

public interface IImport301DtoMapperMappableMessage<in TDbContext> where TDbContext : DbContext
{
    Task<ISuccessOrErrors> MapToEntityAsync(
        TDbContext context,
        IMapper mapper,
        DateTime importDate,
        string importFileName,
        string importFileHash,
        ILogger logger);
}
