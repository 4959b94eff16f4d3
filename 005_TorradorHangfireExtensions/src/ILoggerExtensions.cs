/*
 * Gives ILogger level-named overloads that take a job id first, so a single call writes both to
 * the Hangfire job log and to the normal logging pipeline. Each LogTrace, LogDebug,
 * LogInformation, LogWarning, LogError and LogCritical overload only fixes the level and forwards
 * to a Log overload. The three shorter Log overloads fill a missing event id with 0 and a missing
 * exception with null, so every call ends in the seven-argument Log. That method formats the
 * message by name for the job log, then hands the unformatted template and args to ILogger.
 */
using Hangfire.JobsLogger;
using Microsoft.Extensions.Logging;
using System;

namespace Torrador.Hangfire.Extensions;

public static class ILoggerExtensions
{
    /// <summary>
    /// Debug level. Like every level group here, its four variants differ only in whether an event
    /// id, an exception, both or neither are supplied.
    /// </summary>
    public static void LogDebug(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Debug, jobId, eventId, exception, message, args);

    public static void LogDebug(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Debug, jobId, eventId, message, args);

    public static void LogDebug(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Debug, jobId, exception, message, args);

    public static void LogDebug(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Debug, jobId, message, args);

    /// <summary>
    /// Trace level, forwarded the same way. The HangfireJobsLogger call in the final Log is made
    /// whatever the level, so it is not skipped by any level check in this code.
    /// </summary>
    public static void LogTrace(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Trace, jobId, eventId,exception, message, args);

    public static void LogTrace(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Trace, jobId, eventId, message, args);

    public static void LogTrace(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Trace, jobId, exception, message, args);

    public static void LogTrace(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Trace, jobId, message, args);

    public static void LogInformation(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Information, jobId, eventId, exception, message, args);

    public static void LogInformation(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Information, jobId, eventId, message, args);

    public static void LogInformation(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Information, jobId, exception, message, args);

    public static void LogInformation(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Information, jobId, message, args);

    /// <summary>
    /// The Warning, Error and Critical groups follow the same pattern as Debug; only the LogLevel
    /// constant passed on differs.
    /// </summary>
    public static void LogWarning(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Warning, jobId, eventId, exception, message, args);

    public static void LogWarning(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Warning, jobId, eventId, message, args);

    public static void LogWarning(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Warning, jobId, exception, message, args);

    public static void LogWarning(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Warning, jobId, message, args);

    public static void LogError(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Error, jobId, eventId, exception, message, args);

    public static void LogError(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Error, jobId, eventId, message, args);

    public static void LogError(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Error, jobId, exception, message, args);

    public static void LogError(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Error, jobId, message, args);

    public static void LogCritical(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Critical, jobId, eventId, exception, message, args);

    public static void LogCritical(
        this ILogger logger,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Critical, jobId, eventId, message, args);

    public static void LogCritical(
        this ILogger logger,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Critical, jobId, exception, message, args);

    public static void LogCritical(
        this ILogger logger,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, LogLevel.Critical, jobId, message, args);

    /// <summary>
    /// Fills both gaps. The literal 0 converts implicitly to an EventId with Id 0, and the
    /// exception is null.
    /// </summary>
    public static void Log(
        this ILogger logger,
        LogLevel logLevel,
        string? jobId,
        string message,
        params object[] args) =>
        Log(logger, logLevel, jobId, 0, null, message, args);

    /// <summary>
    /// Keeps the caller's event id and passes a null exception.
    /// </summary>
    public static void Log(
        this ILogger logger,
        LogLevel logLevel,
        string? jobId,
        EventId eventId,
        string message,
        params object[] args) =>
        Log(logger, logLevel, jobId, eventId, null, message, args);

    /// <summary>
    /// Keeps the exception and uses event id 0, the same default as the overload above.
    /// </summary>
    public static void Log(
        this ILogger logger,
        LogLevel logLevel,
        string? jobId,
        Exception? exception,
        string message,
        params object[] args) =>
        Log(logger, logLevel, jobId, 0, exception, message, args);

    /// <summary>
    /// Only this overload does any writing. The job log receives the named placeholders already
    /// filled in. For example, the message "Job {Id} took {Ms} ms, retry {Id}" with args (7, 120)
    /// becomes "Job {0} took {1} ms, retry {0}" and then "Job 7 took 120 ms, retry 7". The
    /// exception reaches only the ILogger call.
    /// </summary>
    public static void Log(
        this ILogger logger,
        LogLevel logLevel,
        string? jobId,
        EventId eventId,
        Exception? exception,
        string message,
        params object[] args)
    {
        // An extension method can be invoked on a null logger, so the check is explicit, and it
        // throws before anything reaches the job log.
        if (logger is null)
        {
            throw new ArgumentNullException(nameof(logger));
        }

        // Runs before the ILogger call. If formatting throws, for instance a FormatException when
        // a placeholder index has no matching arg, neither destination receives the entry. jobId
        // is passed on as given, including null.
        HangfireJobsLogger.Log(jobId, logLevel, message.FormatWithNamedValues(args));
        // Passes the raw template and the original args rather than the formatted string, so
        // structured logging providers still see the named placeholders and their values.
        logger.Log(logLevel, eventId, exception, message, args);
    }
}
