// Stand-in for the Hangfire.Console package (not served here): the job console that the code
// writes to through PerformContext.WriteLine. Each line is kept in the job storage, in the sorted
// set "console:<job id>" with its time as score, so it stays with the job like the real console.
using System;
using Hangfire.Server;

namespace Hangfire.Console
{
    public static class ConsoleExtensions
    {
        public static void WriteLine(this PerformContext context, string value)
        {
            if (context?.BackgroundJob == null)
            {
                return;
            }

            var now = DateTime.UtcNow;
            using var transaction = context.Connection.CreateWriteTransaction();
            transaction.AddToSet("console:" + context.BackgroundJob.Id, now.ToString("O") + " " + value,
                now.Ticks);
            transaction.Commit();
        }
    }
}
