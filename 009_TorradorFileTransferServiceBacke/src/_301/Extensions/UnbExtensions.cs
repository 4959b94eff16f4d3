using System.Globalization;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.Backend.Processor._301.Extensions;

public static class UnbExtensions
{
    /// <summary>
    /// The time the interchange was prepared (UNB S004, date yyMMdd and time HHmm); null without a
    /// UNB or with an unreadable date.
    /// </summary>
    public static DateTime? GetMessageTime(this UNB? unb)
    {
        var preparation = unb?.DATEANDTIMEOFPREPARATION_4;
        return DateTime.TryParseExact(preparation?.Date_1 + preparation?.Time_2, "yyMMddHHmm", CultureInfo.InvariantCulture,
            DateTimeStyles.None, out var messageTime)
            ? messageTime
            : null;
    }
}
