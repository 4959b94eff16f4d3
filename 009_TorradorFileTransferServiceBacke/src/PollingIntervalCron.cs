namespace Torrador.FileTransfer.Service.Backend.Processor;

/// <summary>
/// A polling interval as a cron expression: whole minutes below an hour, whole hours below a day,
/// else whole days; anything below a minute runs every minute.
/// </summary>
internal static class PollingIntervalCron
{
    public static string FromInterval(TimeSpan interval)
    {
        if (interval.TotalMinutes < 60)
        {
            return $"*/{Math.Max(1, (int)interval.TotalMinutes)} * * * *";
        }

        return interval.TotalHours < 24
            ? $"0 */{(int)interval.TotalHours} * * *"
            : $"0 0 */{(int)interval.TotalDays} * *";
    }
}
