/*
 * Recomputes stored department data on complaints for one database connection. Each public entry
 * point opens its own context from the connection and walks the complaints, running the
 * per-complaint steps on each. It marks every visited complaint as updated, saves once at the end
 * and disposes the context in a finally block. UpdateInternalDepartments first copies departments
 * from freshly loaded import cases into the context, using the current user id for that load.
 * UpdateMissingDepartments visits only complaints that have no main department. Case loading
 * streams entities from CaseRepository and buffers them into a list.
 */
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Repositories;
using Torrador.IXROVO.Database.Tables;
using System.Collections;
using System.Linq;

namespace Torrador.IXROVO.Database.Helper
{
    public static partial class ComplaintHelper
    {
        public static async Task UpdateComplaints(Connection connection)
        {
            // Created before the try so the finally block can dispose it even when building the
            // connection string or a later step throws.
            IXROVOAppDbContext dbContext = new();

            try
            {
                // The connection string must be set before the first query, which runs when the
                // complaint set is enumerated below.
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                ArgumentNullException.ThrowIfNull(dbContext.tEvraraComplaint);

                foreach (tEvraraComplaint complaint in dbContext.tEvraraComplaint)
                {
                    await GetMainDepartmentFromDepartment(dbContext, complaint);
                    await AssignInternalDepartment(dbContext, complaint);
                    await InitValuesFromCases(complaint);
                    // Update marks the whole entity as modified, so every visited complaint is
                    // written on save whether or not a step changed it.
                    dbContext.tEvraraComplaint.Update(complaint);
                }

                // There is one save per run, so if any step throws for any complaint, the context
                // is disposed and no change from this run is stored.
                _ = await dbContext.SaveChangesAsync();
            }
            finally
            {
                if (dbContext != null)
                {
                    await dbContext.DisposeAsync();
                }
            }
        }

        public static async Task UpdateInternalDepartments(Connection connection, int currentUserId)
        {
            IXROVOAppDbContext dbContext = new();

            try
            {
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                ArgumentNullException.ThrowIfNull(dbContext.tEvraraComplaint);

                foreach (tEvraraComplaint complaint in dbContext.tEvraraComplaint)
                {
                    // Runs before the other steps, and the department entities it adds are staged
                    // in the same context and saved by the single SaveChangesAsync below.
                    await GetMissingDepartmentList(dbContext, complaint, currentUserId);
                    await GetMainDepartmentFromDepartment(dbContext, complaint);
                    await AssignInternalDepartment(dbContext, complaint);
                    await InitValuesFromCases(complaint);
                    dbContext.tEvraraComplaint.Update(complaint);
                }

                _ = await dbContext.SaveChangesAsync();
            }
            finally
            {
                if (dbContext != null)
                {
                    await dbContext.DisposeAsync();
                }
            }
        }

        public static async Task UpdateMissingDepartments(Connection connection)
        {
            IXROVOAppDbContext dbContext = new();

            try
            {
                dbContext.InstanceConnectionString = DatabaseConnectionHelper.BuildConnectionString(connection);
                ArgumentNullException.ThrowIfNull(dbContext.tEvraraComplaint);

                // Only complaints that still have no main department are visited, and their main
                // department is derived here.
                foreach (tEvraraComplaint complaint in dbContext.tEvraraComplaint.Where(c => c.MainDepartment == null))
                {
                    await GetMainDepartmentFromDepartment(dbContext, complaint);
                    await AssignInternalDepartment(dbContext, complaint);
                    await InitValuesFromCases(complaint);
                    dbContext.tEvraraComplaint.Update(complaint);
                }

                _ = await dbContext.SaveChangesAsync();
            }
            finally
            {
                if (dbContext != null)
                {
                    await dbContext.DisposeAsync();
                }
            }
        }

        private static async Task GetMissingDepartmentList(IXROVOAppDbContext dbContext, tEvraraComplaint complaint, int currentUserId)
        {
            // A complaint without an original archive throws here, which ends the whole run before
            // anything is saved.
            ArgumentNullException.ThrowIfNull(complaint.SimulationVariantArchiveOriginal);

            List<tEvraraCase> casesOriginalArchive = complaint.SimulationVariantArchiveOriginal.Cases;

            var caseIds = new List<int>();
            // Starts as Paragraph301 and switches to Paragraph21 once any archived case carries
            // that source, and it never switches back, so one such case decides the source for the
            // whole load.
            var importSource = CaseImportSource.Paragraph301;

            foreach (var caseTmp in casesOriginalArchive.Where(x => x.CaseIDImport != null))
            {
                caseIds.Add(caseTmp.CaseIDImport.GetValueOrDefault());

                // SourceImport holds text, so the enum's numeric value is compared in its string
                // form.
                if (caseTmp.SourceImport == ((int)CaseImportSource.Paragraph21).ToString())
                {
                    importSource = CaseImportSource.Paragraph21;
                }
            }

            // Loads only the cases whose import ids were collected above, and an empty id list is
            // still passed on.
            IList<tEvraraCase> caseList = await GetCases(dbContext, importSource, currentUserId, caseIds);


            foreach (tEvraraCase caseOsv in casesOriginalArchive)
            {
                foreach (List<tEvraraDepartment>? departments in caseList.Where(caseTmp => caseTmp is not null).Where(caseTmp => caseOsv.CaseIDImport == caseTmp.CaseIDImport).Select(caseTmp => caseTmp.tEvraraDepartments))
                {
                    // Adds only departments whose SeqNum is absent from the archived case:
                    // archived SeqNums 1 and 2 against loaded 1, 2 and 3 add just the department
                    // with SeqNum 3.
                    foreach (tEvraraDepartment department in departments.Where(x => !caseOsv.tEvraraDepartments.Any(d => d.SeqNum == x.SeqNum)))
                    {
                        ArgumentNullException.ThrowIfNull(dbContext.tEvraraDepartment);
                        // AddAsync only stages the insert, and the row is written when the calling
                        // method saves.
                        await dbContext.tEvraraDepartment.AddAsync(department);
                    }
                }
            }
        }

        private static async Task<IList<tEvraraCase>> GetCases(IXROVOAppDbContext dbContext, CaseImportSource importSource, int currentUserId, IEnumerable<int> caseIds)
        {
            var cases = new List<tEvraraCase>();

            // Buffers the whole stream into a list so the caller can filter it again for every
            // archived case in its nested loops.
            await foreach (var item in CollectCases(dbContext, importSource, currentUserId, caseIds).ConfigureAwait(false))
            {
                cases.Add(item);
            }

            return cases;
        }

        private static async IAsyncEnumerable<tEvraraCase> CollectCases(IXROVOAppDbContext dbContext, CaseImportSource importSource, int currentUserId, IEnumerable<int> caseIds)
        {
            var caseRepository = new CaseRepository(dbContext);
            // The source, user id and ids are passed through unchanged, while the first two
            // arguments are left null.
            await foreach (tEvraraCase entity in
                caseRepository.LoadCaseEntities(null, null, importSource, currentUserId, caseIds.ToList()))
            {
                yield return entity;
            }
        }
    }
}
