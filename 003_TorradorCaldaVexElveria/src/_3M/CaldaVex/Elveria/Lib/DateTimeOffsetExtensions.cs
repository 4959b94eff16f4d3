/*
 * Converts plain and nullable DateTimeOffset values to DateTime, keeping the clock time and
 * discarding the offset.
 */
using System;

namespace Torrador.CaldaVex.Elveria.Lib;

internal static class DateTimeOffsetExtensions
{
    public static DateTime? ToDateTime(this DateTimeOffset? dateTime)
    {
        // A null input gives null.
        return dateTime?.DateTime;
    }

    public static DateTime ToDateTime(this DateTimeOffset dateTime)
    {
        return dateTime.DateTime;
    }
}
