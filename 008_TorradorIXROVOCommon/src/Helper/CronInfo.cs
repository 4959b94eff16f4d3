using System;

namespace Torrador.IXROVO.Common.Helper
{
    /// <summary>
    /// A schedule in cron form (minute hour day month weekday, optionally with seconds first).
    /// </summary>
    public class CronInfo
    {
        private CronInfo(string cronExpression)
        {
            CronExpression = cronExpression;
        }

        public string CronExpression { get; }

        /// <summary>
        /// Checks the field count and normalises the spacing; anything else throws.
        /// </summary>
        public static CronInfo ConvertFromCronExpression(string cronExpression)
        {
            var fields = (cronExpression ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length < 5 || fields.Length > 6)
            {
                throw new FormatException($"'{cronExpression}' is not a cron expression.");
            }

            return new CronInfo(string.Join(" ", fields));
        }
    }
}
