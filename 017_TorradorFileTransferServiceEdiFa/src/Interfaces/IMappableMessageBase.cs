/*
 * Declares the same find, create, update and post-map setup members as the Guid-table contract,
 * with TEntity bound to tEvrara301AbstractMessageTable, and adds three import properties to the
 * DTO.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables._301;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

/// <summary>
/// Message-level counterpart of IMappableBase for entities based on tEvrara301AbstractMessageTable;
/// the DTO also carries source-file data.
/// </summary>
public interface IMappableMessageBase<in TDbContext, out TDto, TEntity>
    where TDbContext : DbContext
    where TDto : IMappableMessageBase<TDbContext, TDto, TEntity>, new()
    where TEntity : tEvrara301AbstractMessageTable, new()
{
    /// <summary>
    /// SetupRestOfDto returns this interface type rather than TDto, and ctx is optional with a
    /// default of null.
    /// </summary>
    IMappableMessageBase<TDbContext, TDto, TEntity> SetupRestOfDto(
        TDbContext context,
        TEntity entity,
        ResolutionContext ctx = null);

    TEntity FindItemUntracked(
        TDbContext context,
        ResolutionContext ctx);

    TEntity FindItemTrackedForUpdate(
        DbContext context,
        ResolutionContext ctx);

    ISuccessOrErrors<TEntity> CreateDataFromDto(
        TDbContext context,
        TEntity destination);

    /// <summary>
    /// SetupRestOfEntity takes the non-generic ISuccessOrErrors status as a parameter, while the
    /// create and update methods return the generic form.
    /// </summary>
    TEntity SetupRestOfEntity(
        TDbContext context,
        TEntity entity,
        IRuntimeMapper mapper,
        ResolutionContext ctx,
        ISuccessOrErrors status);

    ISuccessOrErrors<TEntity> UpdateDataFromDto(
        TDbContext context,
        TEntity destination,
        TEntity original);

    /// <summary>
    /// ImportDate, ImportFileName and ImportFileHash match, by name and type, the importDate,
    /// importFileName and importFileHash arguments of
    /// IImport301DtoMapperMappableMessage.MapToEntityAsync.
    /// </summary>
    public DateTime ImportDate { get; set; }
    public string ImportFileName { get; set; }
    public string ImportFileHash { get; set; }
}
