/*
 * Holds the outcome of a mapping step: a result with a formatted success message, plus validation
 * errors. The segment mapper's CreateDataFromDto and UpdateDataFromDto build it through
 * SuccessWithResult, and Combine merges the errors of another status.
 */
using System.ComponentModel.DataAnnotations;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;

namespace Torrador.FileTransfer.Service.EdiFact.Mapping;

/// <summary>
/// Success with a result and message, or a list of errors; errors win over success.
/// </summary>
public class SuccessOrErrors<T> : ISuccessOrErrors<T>
{
    /// <summary>
    /// Errors accumulate across AddSingleError, AddNamedParameterError and Combine; only SetErrors
    /// clears them first.
    /// </summary>
    private readonly List<ValidationResult> _errors = new();

    public T Result { get; private set; }
    public bool HasErrors => _errors.Count > 0;
    public IReadOnlyList<ValidationResult> Errors => _errors;
    public string SuccessMessage { get; private set; }

    public static ISuccessOrErrors<T> SuccessWithResult(T result, string successFormat = null, params object[] args)
        => new SuccessOrErrors<T>().SetSuccessWithResult(result, successFormat, args);

    public ISuccessOrErrors<T> SetSuccessWithResult(T result, string successFormat, params object[] args)
    {
        Result = result;
        return UpdateSuccessMessage(successFormat, args);
    }

    public ISuccessOrErrors<T> UpdateSuccessMessage(string successFormat, params object[] args)
    {
        SuccessMessage = Format(successFormat, args);
        return this;
    }

    public ISuccessOrErrors<T> SetErrors(IEnumerable<string> errors)
    {
        _errors.Clear();
        _errors.AddRange(errors.Select(e => new ValidationResult(e)));
        return this;
    }

    public ISuccessOrErrors<T> AddSingleError(string errorFormat, params object[] args)
    {
        _errors.Add(new ValidationResult(Format(errorFormat, args)));
        return this;
    }

    public ISuccessOrErrors<T> AddNamedParameterError(string parameterName, string errorformat, params object[] args)
    {
        _errors.Add(new ValidationResult(Format(errorformat, args), new[] { parameterName }));
        return this;
    }

    /// <summary>
    /// Only errors are copied; the other status's result and message are dropped, and null or any
    /// value that is not ISuccessOrErrors leaves this status unchanged.
    /// </summary>
    public ISuccessOrErrors<T> Combine(dynamic status)
    {
        if (status is ISuccessOrErrors other)
        {
            _errors.AddRange(other.Errors);
        }

        return this;
    }

    /// <summary>
    /// With no arguments the format is returned as it is, so braces stay literal; with arguments,
    /// ("Row {0} saved", 7) gives "Row 7 saved".
    /// </summary>
    private static string Format(string format, object[] args)
        => format == null || args == null || args.Length == 0 ? format : string.Format(format, args);
}
