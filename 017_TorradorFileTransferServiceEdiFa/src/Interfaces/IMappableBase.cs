/*
 * Declares the contract a DTO implements to map between itself and an entity derived from
 * tEvraraAbstractGuidTable under a DbContext: finding the entity, creating and updating it,
 * filling remaining fields after a map, and checking child entities.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

/// <summary>
/// The TDto constraint refers back to this interface, so an implementing DTO names its own type,
/// and new() on TDto and TEntity lets generic code construct both.
/// </summary>
public interface IMappableBase<in TDbContext, out TDto, TEntity>
    where TDbContext : DbContext
    where TDto : IMappableBase<TDbContext, TDto, TEntity>, new()
    where TEntity : tEvraraAbstractGuidTable, new()
{
    IMappableBase<TDbContext, TDto, TEntity> SetupRestOfDto(
        TDbContext context,
        TEntity entity,
        ResolutionContext ctx = null);

    TEntity FindItemUntracked(
        TDbContext context,
        ResolutionContext ctx);

    /// <summary>
    /// This takes a plain DbContext rather than TDbContext, unlike the other members.
    /// </summary>
    TEntity FindItemTrackedForUpdate(
        DbContext context,
        ResolutionContext ctx);

    ISuccessOrErrors<TEntity> CreateDataFromDto(
        TDbContext context,
        TEntity destination);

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

    bool IsValidChildEntity(TEntity entity);
}
