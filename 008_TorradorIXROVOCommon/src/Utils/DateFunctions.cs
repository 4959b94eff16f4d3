using System;

namespace Torrador.IXROVO.Common.Utils
{
    public static class DateFunctions
    {
        /// <summary>
        /// The calendar quarter (1 to 4) and the year the date lies in.
        /// </summary>
        public static (int quarter, int year) GetConsideredQuarterAndYear(DateTime date)
        {
            return ((date.Month - 1) / 3 + 1, date.Year);
        }
    }
}
