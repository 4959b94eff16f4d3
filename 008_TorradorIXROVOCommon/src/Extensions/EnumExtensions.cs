/*
 * Maps enum members to and from their [EnumValue] text, falling back to the member name when a
 * member has no attribute.
 */
using System;
using System.Reflection;
using Torrador.IXROVO.Common.Attributes;

namespace Torrador.IXROVO.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The [EnumValue] text of the member, else its name.
        /// </summary>
        public static string Value(this Enum value)
        {
            var name = value.ToString();
            // For a combined flags value or a number with no member, ToString gives text such as
            // "A, B" or "5", GetField finds nothing, and that text is returned.
            var field = value.GetType().GetField(name);
            return field?.GetCustomAttribute<EnumValueAttribute>()?.Value ?? name;
        }

        /// <summary>
        /// Finds the member whose Value() is the given text.
        /// </summary>
        public static bool TryParseOwnValue<TEnum>(this string text, bool ignoreCase, out TEnum value)
            where TEnum : struct, Enum
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Scans every member on each call, in value order; when two members share a text, the
            // first one found wins.
            foreach (var member in Enum.GetValues<TEnum>())
            {
                if (string.Equals(member.Value(), text, comparison))
                {
                    value = member;
                    return true;
                }
            }

            // On no match the out value is the zero value of the enum.
            value = default;
            return false;
        }
    }
}
