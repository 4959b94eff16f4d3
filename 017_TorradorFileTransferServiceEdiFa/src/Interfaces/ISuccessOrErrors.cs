/*
 * Declares a non-generic read view of errors and a success message, and a generic form that adds a
 * typed result and methods to set messages and errors.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

/// <summary>
/// Outcome of a mapping step: a success message, or the errors that were found.
/// </summary>
public interface ISuccessOrErrors
{
    bool HasErrors { get; }
    IReadOnlyList<ValidationResult> Errors { get; }
    string SuccessMessage { get; }
}

public interface ISuccessOrErrors<T> : ISuccessOrErrors
{
    T Result { get; }
    /// <summary>
    /// Each setter returns ISuccessOrErrors&lt;T&gt;, so calls can be chained.
    /// </summary>
    ISuccessOrErrors<T> SetSuccessWithResult(
        T result,
        string successFormat,
        params object[] args);

    ISuccessOrErrors<T> UpdateSuccessMessage(
        string successFormat,
        params object[] args);

    ISuccessOrErrors<T> SetErrors(IEnumerable<string> errors);
    ISuccessOrErrors<T> AddSingleError(string errorFormat, params object[] args);
    ISuccessOrErrors<T> AddNamedParameterError(
        string parameterName,
        string errorformat,
        params object[] args);

    /// <summary>
    /// Combine takes a dynamic argument, so the type of status is checked only at run time.
    /// </summary>
    ISuccessOrErrors<T> Combine(dynamic status);
}
