/*
 * Contract for processing a batch of items over an EF Core relational connection, either
 * synchronously or asynchronously with optional cancellation, each form returning an int.
 * ColumnSetupProvider exposes the table and column mapping used for the items, and State is the EF
 * Core EntityState tied to the processor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Internal.Interfaces
{
    public interface IBulkProcessor<TItem>
    {
        IColumnSetupProvider ColumnSetupProvider { get; }
        EntityState State { get; }

        int Process(IRelationalConnection connection, IEnumerable<TItem> items);
        Task<int> ProcessAsync(IRelationalConnection connection, IEnumerable<TItem> items,
            CancellationToken cancellation = default(CancellationToken));
    }
}
