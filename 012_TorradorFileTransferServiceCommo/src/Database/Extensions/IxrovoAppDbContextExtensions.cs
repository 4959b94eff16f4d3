/*
 * Reads the document transfer-directory option from IXROVO's options table, and replaces an
 * entity's primary key by deleting and re-inserting it. Both methods query and save through the
 * IXROVOAppDbContext passed in, and SaveChangesOnPrimaryKey saves twice in one call.
 */
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Serilog;
using static Torrador.IXROVO.Common.Helper.PathHelper;

namespace Torrador.FileTransfer.Service.Common.Database.Extensions;

/// <summary>
/// Helpers on IXROVOAppDbContext for the transfer folder option and for replacing an entity's primary
/// key.
/// </summary>
public static class IxrovoAppDbContextExtensions
{
    /// <summary>
    /// Returns tEvraraOptionen if defined and valid
    /// </summary>
    public static async Task<tEvraraOptionen> GetDocumentSettingsElveriaTransferDirectoryOption(this IXROVOAppDbContext database, CancellationToken stoppingToken = default)
    {
        var documentUploadOption = await database
            .tEvraraOptionen
            .FirstOrDefaultAsync(o => o.OptionsKey == Constants.tEvraraOptionenOptionKeys.DocumentSettingsElveriaTransferDirectory, stoppingToken);

        // A missing row, a null value and a whitespace-only value all count as undefined. Each
        // failure is logged and returns null, so callers must stop on null.
        if (string.IsNullOrWhiteSpace(documentUploadOption?.Value))
        {
            Log.Error("Unable to upload documents. No transfer directory is defined in IXROVO. Please check your settings. Aborting upload.");
            return null;
        }

        // The value is checked with IsValidPath from PathHelper and returned unchanged.
        if (!documentUploadOption.Value.IsValidPath())
        {
            Log.Error("The specified transfer directory defined in IXROVO is not valid. Please check your settings. Aborting upload.");
            return null;
        }

        return documentUploadOption;
    }
    
    /// <summary>
    /// EF Core does not allow changing a key property on a tracked entity, so the key is replaced
    /// by deleting the row, saving, setting the new key and adding the row again. Example:
    /// getEntity finds the row with key 5, setPrimaryKey sets 9, and the second save inserts the
    /// row with key 9.
    /// </summary>
    public static async Task<T> SaveChangesOnPrimaryKey<T>(
        this IXROVOAppDbContext context,
        Func<DbSet<T>, CancellationToken, Task<T>> getEntity,
        Action<T> setPrimaryKey,
        CancellationToken cancellationToken) where T : class
    {
        var entity = await getEntity(context.Set<T>(), cancellationToken).ConfigureAwait(false);

        // A null from getEntity means nothing is changed or saved.
        if (entity == null)
            return null;
        
        context.Set<T>().Remove(entity);
        
        // The two saves are separate. Callers that need the delete and the insert to succeed or
        // fail together must run this inside their own transaction.
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        
        setPrimaryKey.Invoke(entity);
        
        context.Set<T>().Add(entity);
    
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
    
        return entity;
    }
}
