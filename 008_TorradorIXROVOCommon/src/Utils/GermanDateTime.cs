using System;
using System.Globalization;

namespace Torrador.IXROVO.Common.Utils
{
    /// <summary>
    /// A date and time shown in German notation (e.g. 31.12.2099 00:00:00); it converts to and
    /// from DateTime.
    /// </summary>
    public class GermanDateTime
    {
        private static readonly CultureInfo German = CultureInfo.GetCultureInfo("de-DE");

        public GermanDateTime(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; }

        public static implicit operator DateTime(GermanDateTime germanDateTime) => germanDateTime.Value;

        public override string ToString() => Value.ToString(German);
    }
}
