/*
 * Contract for listing entity types, deciding which properties are columns, and reading a type's
 * columns while skipping namespaces.
 */
using System.Reflection;

namespace EntityFramework.Verify
{
    public interface IEntityTypeRepository
    {
        IEnumerable<DataEntity> GetEntityTypes();
        bool IsColumn(PropertyInfo prop);
        IEnumerable<ColumnInfo> GetColumns(Type prop, IEnumerable<string> nameSpacesToIgnore);
    }
}
