/*
 * Streams tEvraraCase rows produced by stored procedures as async sequences. Each method opens its
 * own context that copies only the caller's connection string, and that context is disposed when
 * the enumeration ends. Rows come back untracked, so changing them does not write anything to the
 * database.
 */
using System.Runtime.CompilerServices;

using Microsoft.EntityFrameworkCore;

using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database.Helper
{
    public static partial class ComplaintHelper
    {
        #region GetEvraraCase

        /// <summary>
        /// Runs the procedure named by proc with six arguments, in the order type, the four string
        /// parameters, then orderBy, and yields each returned case as it is read.
        /// </summary>
        public static async IAsyncEnumerable<tEvraraCase> GetDeletableCases(this IXROVOAppDbContext database, string? proc, int? type, string? parm1, string? parm2, string? parm3, string? parm4, int? orderBy)
        {
            using var db = new IXROVOAppDbContext();
            db.InstanceConnectionString = database.InstanceConnectionString;

            var sql = "EXEC {0} {1},{2},{3},{4},{5},{6}";

            // A null type, orderBy or proc is sent as a database null, but a null string parameter
            // is sent as an empty string.
            var results = db.tEvraraCase.FromSqlRaw(sql, (object?)proc ?? DBNull.Value, (object?)type ?? DBNull.Value, parm1 ?? "", parm2 ?? "", parm3 ?? "", parm4 ?? "", (object?)orderBy ?? DBNull.Value)
                .AsNoTracking();

            await foreach (var result in results.AsAsyncEnumerable())
            {
                // Writes each case ID to the console before yielding it.
                Console.WriteLine($"deleteCases :{result.CaseID}");
                yield return result;
            }
            yield break;
        }

        #endregion

        #region GetComplaintCasesToBeDeleted

        /// <summary>
        /// Calls a fixed procedure with filterKey and filterString, sending an empty string when
        /// filterString is null.
        /// </summary>
        public async static IAsyncEnumerable<tEvraraCase> GetComplaintCasesForDeletionAsync(this IXROVOAppDbContext database, string filter, int filterKey, string filterString, int? orderBy = null)
        {
            using var db = new IXROVOAppDbContext();
            db.InstanceConnectionString = database.InstanceConnectionString;

            var sql = "EXEC spMdkcFilterCaseRecordDeleteCasesParm {0},{1}";
            var results = db.tEvraraCase.FromSqlRaw(sql, filterKey, filterString ?? "").AsNoTracking();

            await foreach (var result in results.AsAsyncEnumerable())
            {
                yield return result;
            }
            yield break;
        }

        #endregion
    }
}
