/*
 * Before each save, every tracked tEvrara301Operation entry in the Added state gets its parent
 * link written into ParentId and OperationType. The four navigations are tested in a fixed order,
 * and the first one that is not null wins. Rows that are already stored are skipped. Added rows
 * with no navigation set keep whatever ParentId and OperationType they already held. Both
 * overrides then hand the unchanged result to the base class, so the save itself goes ahead as
 * normal.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
    /// <summary>
    /// Fills ParentId and OperationType on newly added tEvrara301Operation rows just before EF Core
    /// writes them. The sync and async overrides must stay identical, or rows saved through
    /// SaveChanges and SaveChangesAsync would end up with different values.
    /// </summary>
    public class tEvrara301OperationInterceptor
    : SaveChangesInterceptor
    {

        public override ValueTask<InterceptionResult<int>> SavingChangesAsync(
        DbContextEventData eventData,
        InterceptionResult<int> result,
        CancellationToken cancellationToken = default)
        {
            // Without a context there are no tracked entries to scan, so the base call runs
            // untouched.
            DbContext? context = eventData.Context;
            if (context is null)
            {
                return base.SavingChangesAsync(eventData, result, cancellationToken);
            }

            // Entries<tEvrara301Operation>() yields only tracked rows of this type. Other entities
            // in the same save are not looked at.
            foreach (EntityEntry<tEvrara301Operation> row in context.ChangeTracker.Entries<tEvrara301Operation>())
            {
                // Only newly added rows are filled. A modified row keeps its stored ParentId and
                // OperationType even if one of its navigations was repointed.
                if (row.State != EntityState.Added)
                {
                    continue;
                }
                tEvrara301Operation operation = row.Entity;
                // The else-if order sets the precedence. For example, if both FAB_Operation_07 and
                // PRZ_Prozedur_01 are set, ParentId becomes the FAB row's Id and OperationType
                // becomes FAB_Operation_07. The PRZ link is then not reflected in these two
                // columns.
                if (operation.FAB_Operation_07 != null)
                {
                    // The parent's Id is read as it stands when saving starts.
                    operation.ParentId = operation.FAB_Operation_07.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Operation_07;
                }
                else if (operation.FAB_Zusatzschluessel1Operation_08 != null)
                {
                    operation.ParentId = operation.FAB_Zusatzschluessel1Operation_08.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel1Operation_08;
                }
                else if (operation.FAB_Zusatzschluessel2Operation_09 != null)
                {
                    operation.ParentId = operation.FAB_Zusatzschluessel2Operation_09.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel2Operation_09;
                }
                else if (operation.PRZ_Prozedur_01 != null)
                {
                    operation.ParentId = operation.PRZ_Prozedur_01.Id;
                    operation.OperationType = tEvrara301OperationType.PRZ_Prozedur_01;
                }
            }

            // The interceptor only changes entity values. It never suppresses the save or swaps in
            // a different result.
            return base.SavingChangesAsync(eventData, result, cancellationToken);
        }

        /// <summary>
        /// This is the synchronous path for SaveChanges, and it makes the same pass over Added rows
        /// in the same precedence order as the async path.
        /// </summary>
        public override InterceptionResult<int> SavingChanges(
        DbContextEventData eventData,
        InterceptionResult<int> result)
        {
            DbContext? context = eventData.Context;
            if (context is null)
            {
                return base.SavingChanges(eventData, result);
            }
            foreach (EntityEntry<tEvrara301Operation> row in context.ChangeTracker.Entries<tEvrara301Operation>())
            {
                if (row.State != EntityState.Added)
                {
                    continue;
                }
                tEvrara301Operation operation = row.Entity;
                if (operation.FAB_Operation_07 != null)
                {
                    operation.ParentId = operation.FAB_Operation_07.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Operation_07;
                }
                else if (operation.FAB_Zusatzschluessel1Operation_08 != null)
                {
                    operation.ParentId = operation.FAB_Zusatzschluessel1Operation_08.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel1Operation_08;
                }
                else if (operation.FAB_Zusatzschluessel2Operation_09 != null)
                {
                    operation.ParentId = operation.FAB_Zusatzschluessel2Operation_09.Id;
                    operation.OperationType = tEvrara301OperationType.FAB_Zusatzschluessel2Operation_09;
                }
                else if (operation.PRZ_Prozedur_01 != null)
                {
                    operation.ParentId = operation.PRZ_Prozedur_01.Id;
                    operation.OperationType = tEvrara301OperationType.PRZ_Prozedur_01;
                }
            }

            return base.SavingChanges(eventData, result);
        }
    }
}
