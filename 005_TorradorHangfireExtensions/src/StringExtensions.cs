using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Torrador.Hangfire.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Renumbers each distinct {name} by its first appearance, then fills it from args in that
    /// order. "{a} {b} {a}" becomes "{0} {1} {0}". Numeric placeholders are renumbered too, so "{1}
    /// {0}" becomes "{0} {1}". Placeholders with a format or alignment, such as "{n:N0}", do not
    /// match and make string.Format throw.
    /// </summary>
    public static string FormatWithNamedValues(this string format, params object[] args)
    {
        var indexes = new Dictionary<string, int>();
        var currentIndex = 0;

        // Process the format string to convert named placeholders to indexed ones
        var processedFormat = Regex.Replace(format, @"\{(\w+)\}", match =>
        {
            var name = match.Groups[1].Value;
            // A repeated name reuses its first index, so it consumes no extra arg.
            if (indexes.TryGetValue(name, out int value))
            {
                return $"{{{value}}}";
            }

            var index = currentIndex++;
            indexes[name] = index;
            return $"{{{index}}}";
        });

        // Now we can use string.Format with the processed string and the actual values
        return string.Format(processedFormat, args);
    }
}
