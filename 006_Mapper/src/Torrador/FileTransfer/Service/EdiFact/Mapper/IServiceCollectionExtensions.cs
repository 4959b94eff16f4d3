/*
 * Registers one shared Import301DtoMapper per service provider for the given DbContext type, so
 * its AutoMapper configuration is built once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Torrador.FileTransfer.Service.EdiFact.Mapper;

public static class IServiceCollectionExtensions
{
    public static IServiceCollection AddImport301Mapper<TDbContext>(this IServiceCollection services) where TDbContext : DbContext
    {
        services.AddSingleton<Import301DtoMapper<TDbContext>>();
        return services;
    }
}
