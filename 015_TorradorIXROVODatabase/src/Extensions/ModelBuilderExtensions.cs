/*
 * Configures the three timestamp properties named by IsSystemVersionedAttribute on EF Core entity
 * types derived from the project's base tables, either for one chosen type or for every matching
 * type already in the model. Both public entry points funnel into the private Type overload. That
 * overload checks the base class and the attribute, then marks each property as generated on add
 * and update and forbids changes after saving.
 */
using System.Reflection;
using EntityFramework.Verify;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301;

namespace Torrador.IXROVO.Database.Extensions;

public static class ModelBuilderExtensions
{
    /// <summary>
    /// The generic constraint admits only tEvraraAbstractBaseTable types; the GUID and 301 message
    /// bases are only reached through the private overload.
    /// </summary>
    public static void AddSystemVersioningProperties<TEntity>(this ModelBuilder modelBuilder)
        where TEntity : tEvraraAbstractBaseTable =>
        AddSystemVersioningProperties(modelBuilder, typeof(TEntity));

    /// <summary>
    /// Applies the system-versioned columns to every entity type of the model that derives from
    /// one of the three base tables.
    /// </summary>
    public static void AutoAddSystemVersioningProperties(this ModelBuilder modelBuilder)
    {
        // The filter only sees types already registered in the model, so this must run after the
        // entities are added. IsSubclassOf leaves out the base tables themselves. ToList fixes the
        // set of types before the loop starts calling Entity on the builder.
        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType)
                     .Where(t => t.IsSubclassOf(typeof(tEvraraAbstractBaseTable)) ||
                                 t.IsSubclassOf(typeof(tEvraraAbstractGuidTable)) ||
                                 t.IsSubclassOf(typeof(tEvrara301AbstractMessageTable)))
                     .ToList())
        {
            AddSystemVersioningProperties(modelBuilder, entityType);
        }
    }

    private static void AddSystemVersioningProperties(this ModelBuilder modelBuilder, Type entityType)
    {
        // IsSubclassOf is false for a type compared with itself.
        // AddSystemVersioningProperties<tEvraraAbstractBaseTable>() therefore meets the generic
        // constraint but still throws here.
        if (!entityType.IsSubclassOf(typeof(tEvraraAbstractBaseTable)) &&
            !entityType.IsSubclassOf(typeof(tEvraraAbstractGuidTable)) &&
            !entityType.IsSubclassOf(typeof(tEvrara301AbstractMessageTable)))
        {
            throw new ArgumentException(
                $"Entity must be a subclass of {nameof(tEvraraAbstractBaseTable)}, {nameof(tEvraraAbstractGuidTable)} or {nameof(tEvrara301AbstractMessageTable)}",
                nameof(entityType));
        }

        // The attribute supplies the three property names used below. A type without the attribute
        // is rejected rather than skipped, so during AutoAddSystemVersioningProperties a single
        // undecorated subclass aborts the whole pass.
        var systemVersionAttribute = entityType.GetCustomAttribute<IsSystemVersionedAttribute>();
        if (systemVersionAttribute == null)
        {
            throw new ArgumentException(
                $"Entity must be decorated with {nameof(IsSystemVersionedAttribute)}",
                nameof(entityType));
        }

        modelBuilder.Entity(
            entityType,
            eb =>
            {
                // ValueGeneratedOnAddOrUpdate tells EF Core that the database supplies these
                // values on every insert and update. PropertySaveBehavior.Throw makes SaveChanges
                // throw if code sets a new value on an entity that is already saved. The same
                // setup is repeated for all three properties.
                eb
                    .Property(systemVersionAttribute.CreatedUtc)
                    .ValueGeneratedOnAddOrUpdate()
                    .Metadata.SetAfterSaveBehavior(PropertySaveBehavior.Throw);
                eb
                    .Property(systemVersionAttribute.UpdatedUtc)
                    .ValueGeneratedOnAddOrUpdate()
                    .Metadata.SetAfterSaveBehavior(PropertySaveBehavior.Throw);
                eb
                    .Property(systemVersionAttribute.ValidUntil)
                    .ValueGeneratedOnAddOrUpdate()
                    .Metadata.SetAfterSaveBehavior(PropertySaveBehavior.Throw);
            });
    }
}
