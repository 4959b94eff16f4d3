/*
 * Supplies a table's optional schema and its name, builds the table's column setups, and passes an
 * entity a map from column setup to nullable value through PropagateValues.
 */
using System.Collections.Generic;

namespace Torrador.IXROVO.Database.Internal.Interfaces
{
    public interface IColumnSetupProvider
    {
        string? SchemaName { get; }
        string TableName { get; }

        IEnumerable<IColumnSetup> Build();

        void PropagateValues(
             object entity,
             IDictionary<IColumnSetup, object?> values);
    }
}
