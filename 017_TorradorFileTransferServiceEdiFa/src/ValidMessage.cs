/*
 * Validates an EDIFACT message against the UNOB character set, widened with German umlauts, ß,
 * braces and brackets.
 */
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Annotations.Definitions;
using EdiFabric.Core.Model.Edi.ErrorContexts;
using EdiFabric.Core.Model.Edi.Edifact;

namespace Torrador.FileTransfer.Service.EdiFact;

public static class ValidMessage
{
    public static MessageErrorContext ValidMDMessage(this EdiMessage message)
    {
        var validChars = new Unob().GetValidChars();
        var setting = new ValidationSettings();
        //Add German and custom characters
        validChars += "ßäÄöÖüÜ{}[]";
        setting.SyntaxSet = new CustomSyntax(validChars);

        // The boolean result of IsValid is discarded. Callers read the outcome from the returned
        // error context instead.
        message.IsValid(out MessageErrorContext errors, setting);

        return errors;
    }
}
