/*
 * Carries the RestResponse of a failed call so callers can inspect it. ToString renders a fixed
 * dump of that response in sections: message, body, headers, status code and description,
 * RestSharp's error message and exception, and cookies, each separated by divider lines.
 */
using RestSharp;

namespace Torrador.CampusLicense.Manager.Client;

public class MdmCampusLicenseManagerException : Exception
{
    /// <summary>
    /// Set once in the constructor so handlers can read the status, body and headers of the failed
    /// call.
    /// </summary>
    public RestResponse Response { get; }

    public MdmCampusLicenseManagerException(string message, RestResponse response) : base(message)
    {
        Response = response;
    }

    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        builder.AppendLine("==============================================================================");
        builder.AppendLine("MdmCampusLicenseManagerException");
        builder.AppendLine("Message:");
        builder.AppendLine(Message);
        builder.AppendLine("==============================================================================");
        builder.AppendLine("Response:");
        builder.AppendLine("#########################################################");
        builder.AppendLine("Content:");
        builder.AppendLine(Response.Content);
        builder.AppendLine("#########################################################");
        builder.AppendLine("Headers:");
        // Headers and Cookies can be null, so placeholders are written for that case. An empty
        // collection writes nothing between the dividers.
        if (Response.Headers != null)
        {
            foreach (HeaderParameter header in Response.Headers)
            {
                builder.AppendLine($"{header.Name}: {header.Value}");
            }
        }
        else
        {
            builder.AppendLine("No headers");
        }
        builder.AppendLine("#########################################################");
        builder.AppendLine("Status Code:");
        builder.AppendLine(Response.StatusCode.ToString());
        builder.AppendLine("#########################################################");
        builder.AppendLine("Status Description:");
        builder.AppendLine(Response.StatusDescription);
        builder.AppendLine("#########################################################");
        builder.AppendLine("Error Message:");
        // AppendLine with a null string writes only a line break, so a missing body, description,
        // error message or exception leaves an empty line.
        builder.AppendLine(Response.ErrorMessage);
        builder.AppendLine("#########################################################");
        builder.AppendLine("Exception:");
        builder.AppendLine(Response.ErrorException?.ToString());
        builder.AppendLine("#########################################################");
        builder.AppendLine("Cookies:");

        if (Response.Cookies != null)
        {
            // Each cookie is written through its own ToString via interpolation.
            foreach (object? cookie in Response.Cookies)
            {
                builder.AppendLine($"{cookie}");
            }
        }
        else
        {
            builder.AppendLine("No cookies");
        }

        builder.AppendLine("#########################################################");

        return builder.ToString();
    }
}
