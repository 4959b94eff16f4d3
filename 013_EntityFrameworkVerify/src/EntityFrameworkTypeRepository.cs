/*
 * Discovers tables and columns by reflecting over a model type. GetEntityTypes turns each generic
 * public property of TModel into a DataEntity. GetColumns lists an entity type's mapped properties
 * as ColumnInfo, with IsColumn deciding which properties count. Names come from TableAttribute and
 * ColumnAttribute when present, else from the type or property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace EntityFramework.Verify;

public class EntityFrameworkTypeRepository<TModel>(IEnumerable<string> entitiesToIgnore) : IEntityTypeRepository
{
    public IEnumerable<string> EntitiesToIgnore { get; set; } = entitiesToIgnore;

    public IEnumerable<DataEntity> GetEntityTypes()
    {
        // The query is deferred, so EntitiesToIgnore is read only when the result is enumerated. A
        // property of type X<Order> yields entity Order, named by its TableAttribute or else
        // "Order".
        var properties = typeof(TModel)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => !EntitiesToIgnore.Contains(p.Name) && p.PropertyType.IsGenericType)
            .Select(p => p.PropertyType.GetGenericArguments()[0])
            .Select(p => new DataEntity() { Name = p.GetCustomAttribute<TableAttribute>()?.Name ?? p.Name, Type = p });
        return properties;
    }

    public IEnumerable<ColumnInfo> GetColumns(Type entity, IEnumerable<string> nameSpacesToIgnore)
    {
        var preMapped = entity.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => IsColumn(p) && !p.ContainsNamespaces(nameSpacesToIgnore) && !p.PropertyType.FullName.Contains("Collection"))
            .Select((p, i) => new ColumnInfo(GetColumnName(p), p.PropertyType, IsPropertyNullable(p), [.. p.GetCustomAttributes()], i, GetEntityDataType(p)))
            .ToArray();

        return preMapped.OrderBy(p => p.Index);
    }

    private static string GetEntityDataType(PropertyInfo propertyInfo)
    {
        if (propertyInfo.CustomAttributes.All((a => a.AttributeType != typeof(ColumnAttribute))))
            return null;
        return propertyInfo.GetCustomAttribute<ColumnAttribute>()?.TypeName;
    }

    private static bool IsPropertyNullable(PropertyInfo propertyInfo) => new NullabilityInfoContext().Create(propertyInfo).WriteState == NullabilityState.Nullable;

    public bool IsColumn(PropertyInfo prop)
    {
        // Needs a public setter and a non-virtual getter, so virtual properties are never columns.
        if (!prop.CanWrite || !prop.CanRead || prop.GetSetMethod() == null || prop.GetMethod.IsVirtual)
            return false;
        if (prop.GetCustomAttribute<NotMappedAttribute>() != null)
            return false;

        // Keeps only auto-properties, found by a non-public instance field whose name contains the
        // property name in angle brackets.
        if (prop.DeclaringType != null && prop.DeclaringType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Any(f => f.Name.Contains("<" + prop.Name + ">")))
            return true;

        return false;
    }

    private static string GetColumnName(PropertyInfo prop) => prop.GetCustomAttribute<ColumnAttribute>()?.Name ?? prop.Name;
}
