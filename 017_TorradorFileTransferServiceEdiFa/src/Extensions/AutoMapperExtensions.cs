using System.Reflection;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database.Tables._301;

namespace Torrador.FileTransfer.Service.EdiFact.Extensions;

/// <summary>
/// Mapping steps shared by the message and segment profiles.
/// </summary>
public static class AutoMapperExtensions
{
    /// <summary>
    /// Members marked [IgnoreWritingFor] are not written: a dto member flagged for Create or Update is not
    /// copied into the entity, a dto member flagged for Get or List is not filled from the entity.
    /// </summary>
    public static void IgnoreWritingAttributeForActionProperty<TDbContext>(this IMapperConfigurationExpression cfg)
        where TDbContext : DbContext
    {
        cfg.Internal().ForAllPropertyMaps(
            map => Flags(map.SourceMember).HasFlag(ActionFlags.Create) || Flags(map.SourceMember).HasFlag(ActionFlags.Update)
                   || Flags(map.DestinationMember).HasFlag(ActionFlags.Get) || Flags(map.DestinationMember).HasFlag(ActionFlags.List),
            (map, opt) => opt.Ignore());
    }

    /// <summary>
    /// The entity is the stored row of the same message when there is one (tracked, so it is updated),
    /// else a new one.
    /// </summary>
    public static IMappingExpression<TDto, TEntity> ConstructUsingExistingMessageObject<TDbContext, TDto, TEntity>(this IMappingExpression<TDto, TEntity> map)
        where TDbContext : DbContext
        where TDto : IMappableMessageBase<TDbContext, TDto, TEntity>, new()
        where TEntity : tEvrara301AbstractMessageTable, new()
    {
        return map.ConstructUsing((dto, ctx) =>
            (ctx.TryGetItems(out var items) && items.TryGetValue("DbContext", out var db) && db is DbContext context
                ? dto.FindItemTrackedForUpdate(context, ctx)
                : null) ?? new TEntity());
    }

    /// <summary>
    /// After the map, a new entity is added to the context (Items["DbContext"]) and
    /// SetupRestOfEntity fills what the map does not, reporting to Items["CurrentStatus"].
    /// </summary>
    public static IMappingExpression<TDto, TEntity> AfterMapMessageSetEntityState<TDbContext, TDto, TEntity>(this IMappingExpression<TDto, TEntity> map)
        where TDbContext : DbContext
        where TDto : IMappableMessageBase<TDbContext, TDto, TEntity>, new()
        where TEntity : tEvrara301AbstractMessageTable, new()
    {
        return map.AfterMap((dto, entity, ctx) =>
        {
            if (!ctx.TryGetItems(out var items) || !items.TryGetValue("DbContext", out var db) || db is not TDbContext context)
            {
                return;
            }

            if (context.Entry(entity).State == EntityState.Detached)
            {
                dto.CreateDataFromDto(context, entity);
            }

            items.TryGetValue("CurrentStatus", out var status);
            dto.SetupRestOfEntity(context, entity, ctx.Mapper, ctx, status as ISuccessOrErrors);
        });
    }

    private static ActionFlags Flags(MemberInfo member)
        => member?.GetCustomAttribute<IgnoreWritingForAttribute>(true)?.actions ?? ActionFlags.None;
}
