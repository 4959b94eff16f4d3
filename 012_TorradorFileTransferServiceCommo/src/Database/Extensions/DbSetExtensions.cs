/*
 * Extension methods for Entity Framework Core on SQL Server: upsert of an entity by primary key or
 * by a chosen property, insertion with a key computed from the table's current identity value,
 * saving under IDENTITY_INSERT, and retry of duplicate-key failures. The upsert and add methods
 * find the owning DbContext through GetContext, share one static lock and only stage changes. The
 * caller saves those changes, and SaveChangesWithIdentityInsert or its async form is the save to
 * use when explicit identity values were assigned. AddOrUpdateWithIdentityIncrement falls back to
 * AddWithIdentityIncrement when no row matches.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Linq.Expressions;
using System.Reflection;

namespace Torrador.FileTransfer.Service.Common.Database.Extensions;

public static class DbSetExtensions
{
    public static DbContext GetContext<TEntity>(this DbSet<TEntity> dbSet) where TEntity : class
    {
        // DbSet exposes no public link to its context, so this reads the non-public instance field
        // named _context on the set's runtime type by reflection. It depends on that EF Core
        // internal field existing under that name.
        return (DbContext)dbSet.GetType().GetTypeInfo().GetField("_context", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dbSet);
    }

    public static Task EnableIdentityInsert<T>(this DbContext context)
    {
        return context.SetIdentityInsert<T>(true);
    }

    public static Task DisableIdentityInsert<T>(this DbContext context)
    {
        return context.SetIdentityInsert<T>(false);
    }
    private static Task SetIdentityInsert<T>(this DbContext context, bool enable)
    {
        // Schema and table name come from the EF model's mapping of T, not from the CLR type name.
        var entityType = context.Model.FindEntityType(typeof(T));

        var value = enable ? "ON" : "OFF";
        // SQL Server keeps this setting per session, so it affects only later commands on the same
        // connection.
        return context.Database
            .ExecuteSqlRawAsync($"SET IDENTITY_INSERT {entityType.GetSchema()}.{entityType.GetTableName()} {value}");
    }

    /// <summary>
    ///     Saving with IdentityInsert enabled and disabled.
    ///     This should happen in the context of a transaction,
    ///     so make sure it's called from inside "Database.CreateExecutionStrategy().Execute"
    /// </summary>
    public static void SaveChangesWithIdentityInsert<T>(this DbContext context)
    {
        // The transaction keeps the enable, the save and the disable on one connection, which the
        // per-session setting needs. If SaveChanges throws, disposal without Commit rolls the work
        // back.
        using (var transaction = context.Database.BeginTransaction())
        {
            // Blocks on the async helpers because this overload is synchronous.
            context.EnableIdentityInsert<T>().GetAwaiter().GetResult();
            context.SaveChanges();
            // Switched off again before commit, because SQL Server allows IDENTITY_INSERT on only
            // one table per session at a time.
            context.DisableIdentityInsert<T>().GetAwaiter().GetResult();

            transaction.Commit();
        }
    }

    /// <summary>
    /// Shared by every AddOrUpdate and AddWithIdentityIncrement call in the process, so their
    /// read-then-stage steps do not interleave across threads. It has no effect on other processes
    /// using the same database.
    /// </summary>
    private static readonly object _lock = new();
    
    /// <summary>
    ///     Saving with IdentityInsert enabled and disabled.
    ///     This should happen in the context of a transaction,
    ///     so make sure it's called from inside "Database.CreateExecutionStrategy().Execute"
    /// </summary>
    public static async Task SaveChangesWithIdentityInsertAsync<T>(this DbContext context, CancellationToken cancellationToken = new CancellationToken())
    {
        // Same order as the synchronous version. The cancellation token reaches the transaction,
        // the save and the commit, but not the two IDENTITY_INSERT commands.
        await using var transaction = await context.Database.BeginTransactionAsync(cancellationToken).ConfigureAwait(false);

        await context.EnableIdentityInsert<T>().ConfigureAwait(false);
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        await context.DisableIdentityInsert<T>().ConfigureAwait(false);

        await transaction.CommitAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Upserts by primary key and saves nothing. Example: for a composite key (A, B) and data with
    /// A = 1 and B = 2, rows are narrowed first to A == 1 and then to B == 2. The first remaining
    /// row is updated; if none remains, data is added.
    /// </summary>
    public static T AddOrUpdate<T>(this DbSet<T> dbSet, T data) where T : class
    {
        lock (_lock)
        {
            var context = dbSet.GetContext();

            // Key names come from the EF model, so keys configured in code are found as well as
            // those marked by attributes.
            var ids = context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Select(x => x.Name);
            var type = typeof(T);

            var keyAttributes = new List<PropertyInfo>();

            foreach (var prop in type.GetProperties())
            {
                if (ids.Contains(prop.Name))
                {
                    keyAttributes.Add(prop);
                }
            }

            if (keyAttributes.Count <= 0)
            {
                throw new Exception($"{type.FullName} does not have a KeyAttribute field. Unable to exec AddOrUpdate call.");
            }

            // Loads the whole table untracked and filters it in memory, so the cost grows with the
            // table's size.
            var existingEntities = dbSet.AsNoTracking().ToList();

            foreach (var keyField in keyAttributes)
            {
                var keyVal = keyField.GetValue(data);
                existingEntities = existingEntities.Where(p => p.GetType()
                    .GetProperty(keyField.Name)
                    .GetValue(p)
                    .Equals(keyVal)
                ).ToList();
            }

            var entityToModify = existingEntities.FirstOrDefault();

            if (entityToModify != null)
            {
                // The loaded row is untracked, so setting its state attaches it as Modified, and
                // every column is written on the next save. The caller gets back this instance,
                // not data.
                context.Entry(entityToModify).CurrentValues.SetValues(data);
                context.Entry(entityToModify).State = EntityState.Modified;

                return entityToModify;
            }
            else
            {
                // On insert, data itself is tracked as Added and returned. A store-generated key
                // appears only after the caller saves.
                var addedEntity = dbSet.Add(data);

                return addedEntity.Entity; // should have the Id generated in our scenarios ... not going to call context.SaveChanges because this is not the pattern in this repo
            }
        }
    }

    /// <summary>
    /// Upserts by a property chosen by key, which receives data and returns the PropertyInfo to
    /// match on, for example a unique column other than the primary key.
    /// </summary>
    public static T AddOrUpdate<T>(this DbSet<T> dbSet, Expression<Func<T, PropertyInfo>> key, T data) where T : class
    {
        lock (_lock)
        {
            var context = dbSet.GetContext();

            var ids = context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Select(x => x.Name);
            var type = typeof(T);
            var keyObject = key.Compile()(data);

            if (keyObject is null)
            {
                throw new Exception($"{type.FullName} does not have a KeyAttribute field. Unable to exec AddOrUpdate call.");
            }

            var keyVal = keyObject.GetValue(data);

            var existingEntities = dbSet.AsNoTracking().ToList();
            existingEntities = existingEntities.Where(p =>
            {
                var property = p.GetType().GetProperty(keyObject.Name);

                if (property is null)
                {
                    return false;
                }

                // Null-safe match: rows whose value is null, or whose type lacks the property,
                // never match.
                return property.GetValue(p)?.Equals(keyVal) == true;
            }).ToList();

            if (existingEntities.Any())
            {
                var entityToModify = existingEntities.FirstOrDefault();
                // Data's primary-key properties are overwritten in place with the stored row's
                // values before the copy, so SetValues leaves the existing key unchanged. Example:
                // data with Id 0 that matches a stored row with Id 42 gets Id 42.
                var keyAttributes = data.GetType().GetProperties().Where(p => ids.Contains(p.Name)).ToList();

                if (keyAttributes.Any() && entityToModify != null)
                {
                    foreach (var keyAttr in keyAttributes)
                    {
                        keyAttr.SetValue(data, entityToModify.GetType().GetProperties().FirstOrDefault(p => p.Name == keyAttr.Name)?.GetValue(entityToModify));
                    }

                    context.Entry(entityToModify).CurrentValues.SetValues(data);
                    context.Entry(entityToModify).State = EntityState.Modified;

                    return entityToModify;
                }
            }

            // Reached when no row matches, or when data has no properties named like the primary
            // key. In the second case, even a matching row leads to a new add.
            var addedEntity = dbSet.Add(data);
            return addedEntity.Entity; // should have the Id generated in our scenarios ... not going to call context.SaveChanges because this is not the pattern in this repo
        }
    }

    /// <summary>
    /// Same upsert as the key-selector AddOrUpdate; only the insert path differs, assigning
    /// keyToIncrease from the table's identity value.
    /// </summary>
    public static T AddOrUpdateWithIdentityIncrement<T>(this DbSet<T> dbSet, Expression<Func<T, PropertyInfo>> keyToIncrease, Expression<Func<T, PropertyInfo>> key, T data) where T : class
    {
        lock (_lock)
        {
            var context = dbSet.GetContext();

            var ids = context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Select(x => x.Name);
            var type = typeof(T);
            var keyObject = key.Compile()(data);

            if (keyObject is null)
            {
                throw new Exception($"{type.FullName} does not have a KeyAttribute field. Unable to exec AddOrUpdate call.");
            }

            var keyVal = keyObject.GetValue(data);

            var existingEntities = dbSet.AsNoTracking().ToList();
            existingEntities = existingEntities.Where(p =>
            {
                var property = p.GetType().GetProperty(keyObject.Name);

                if (property is null)
                {
                    return false;
                }

                return property.GetValue(p)?.Equals(keyVal) == true;
            }).ToList();

            if (existingEntities.Any())
            {
                var entityToModify = existingEntities.FirstOrDefault();
                var keyAttributes = data.GetType().GetProperties().Where(p => ids.Contains(p.Name)).ToList();

                if (keyAttributes.Any() && entityToModify != null)
                {
                    foreach (var keyAttr in keyAttributes)
                    {
                        keyAttr.SetValue(data, entityToModify.GetType().GetProperties().FirstOrDefault(p => p.Name == keyAttr.Name)?.GetValue(entityToModify));
                    }

                    context.Entry(entityToModify).CurrentValues.SetValues(data);
                    context.Entry(entityToModify).State = EntityState.Modified;

                    return entityToModify;
                }
            }

            // The same thread takes _lock again inside this call, which C# locks allow, so the
            // nested call does not deadlock.
            return dbSet.AddWithIdentityIncrement(keyToIncrease, data).Entity; // should have the Id generated in our scenarios ... not going to call context.SaveChanges because this is not the pattern in this repo
        }
    }

    public static EntityEntry<T> AddWithIdentityIncrement<T>(this DbSet<T> dbSet, Expression<Func<T, PropertyInfo>> keyToIncrease, T data) where T : class
    {
        lock (_lock)
        {
            var context = dbSet.GetContext();

            var type = typeof(T);
            var keyToIncreaseObject = keyToIncrease.Compile()(data);

            if (keyToIncreaseObject is null)
            {
                throw new Exception($"{type.FullName} does not have a KeyAttribute field. Unable to exec AddOrUpdate call.");
            }

            int nextKey;

            // Only int keys are accepted; any other type, including null, throws. The value read
            // here is replaced below.
            var keyToIncreaseVal = keyToIncreaseObject.GetValue(data);

            if (keyToIncreaseVal is int value)
            {
                nextKey = value;
            }
            else
            {
                throw new Exception($"Key attribute {keyToIncreaseObject.Name} is not an integer. Unable to increment.");
            }

            // Get the next insert id for the table
            // https://stackoverflow.com/questions/2557283/how-can-i-programmatically-obtain-the-newly-autogenerated-key-from-a-datatable
            using (SqlConnection conn = new SqlConnection(context.Database.GetDbConnection().ConnectionString))
            {
                // Opens its own connection from the context's connection string instead of using
                // the context's connection.
                conn.Open();
                using (SqlCommand cmdNewId = new SqlCommand($"SELECT IDENT_CURRENT('{context.Model.FindEntityType(typeof(T)).GetSchema()}.{context.Model.FindEntityType(typeof(T)).GetTableName()}')", conn))
                {
                    // IDENT_CURRENT returns the last identity value issued for the table as a
                    // decimal. Example: a value of 10 gives nextKey 11.
                    nextKey = Convert.ToInt32((decimal)cmdNewId.ExecuteScalar() + 1);

                    // Rows already added on this context but not yet saved have not advanced the
                    // identity, so the next key must also be above their values.
                    foreach (var pending in context.ChangeTracker.Entries<T>().Where(e => e.State == EntityState.Added && !ReferenceEquals(e.Entity, data)))
                    {
                        // Example: with nextKey 11 and pending keys 11 and 12, the loop raises it
                        // to 12 and then to 13. The result is 13 in either order.
                        if (keyToIncreaseObject.GetValue(pending.Entity) is int pendingKey && pendingKey >= nextKey)
                        {
                            nextKey = pendingKey + 1;
                        }
                    }

                    // The key is now an explicit value. If this is the table's identity column,
                    // saving it needs IDENTITY_INSERT, which SaveChangesWithIdentityInsert
                    // provides.
                    keyToIncreaseObject.SetValue(data, nextKey);

                    context.Entry(data).CurrentValues.SetValues(data);
                    // Tracks data under its new key. The Add below moves the same entry to Added,
                    // which is the state the caller receives.
                    context.Entry(data).State = EntityState.Modified;
                }
            }

            return dbSet.Add(data);
        }
    }

    /// <summary>
    /// Runs sqlOperation and retries only duplicate-key failures. With the defaults, up to four
    /// attempts run one second apart, and the fourth duplicate-key failure is rethrown. Other
    /// exceptions propagate at once.
    /// </summary>
    public static async Task<T> ExecuteWithRetryAsync<T>(this DbContext dbContext, Func<CancellationTokenSource, Task<T>> sqlOperation, CancellationTokenSource cancellationTokenSource, int maxRetryCount = 3, int retryDelayMilliseconds = 1000)
    {
        int retryCount = 0;

        while (true)
        {
            try
            {
                // Checked before every attempt, including retries. A cancelled source ends the
                // loop with default(T) instead of throwing.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return default;
                }

                return await sqlOperation(cancellationTokenSource).ConfigureAwait(false);
            }
            catch (SqlException ex) when (IsDuplicateKeyException(ex))
            {
                retryCount++;

                if (retryCount > maxRetryCount)
                {
                    throw;
                }

                // The delay takes no token, so a cancellation during it is noticed only at the
                // next check.
                await Task.Delay(retryDelayMilliseconds).ConfigureAwait(false);
            }
            catch (SqlException ex) when (ex.Number == 0)
            {
                // SQL error number 0 is raised as a TaskCanceledException with the original as the
                // inner exception, and it is not retried.
                throw new TaskCanceledException("Operation was canceled by user!", ex);
            }
        }
    }

    private static bool IsDuplicateKeyException(SqlException ex)
    {
        return ex.Number == 2601 // Unique index violation
            || ex.Number == 2627; // Unique constraint violation
    }
}
