/*
 * Wraps Elveria API failures in a single exception type and renders them as a readable report. The
 * constructors that take a v6, v7 or v9 ApiException copy its status code, headers and response
 * body and keep it as InnerException; the message-based constructors leave Response empty and
 * StatusCode at 0. ToString picks a banner by status code. For a 400 whose JSON body carries error
 * code 60001 together with the archived-document validation message, it returns only the banner
 * and a hint. In every other case it appends status, message, headers, response body and the inner
 * exception.
 */
using Torrador.CaldaVex.Elveria.Lib.API.v6;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Torrador.CaldaVex.Elveria.Lib.Classes;

namespace Torrador.CaldaVex.Elveria.Lib.Exceptions
{
    public class ElveriaApiException : Exception
    {
        /// <summary>
        /// Used for errors from the v6 client. The v7 and v9 constructors below do the same for
        /// their versions, so all three keep the HTTP details that ToString prints.
        /// </summary>
        public ElveriaApiException(API.v6.ApiException apiException)
            : base(apiException.Message, apiException)
        {
            Headers = apiException.Headers;
            StatusCode = apiException.StatusCode;
            Response = apiException.Response;
        }

        public ElveriaApiException(API.v7.ApiException apiException)
            : base(apiException.Message, apiException)
        {
            Headers = apiException.Headers;
            StatusCode = apiException.StatusCode;
            Response = apiException.Response;
        }

        public ElveriaApiException(API.v9.ApiException apiException)
            : base(apiException.Message, apiException)
        {
            Headers = apiException.Headers;
            StatusCode = apiException.StatusCode;
            Response = apiException.Response;
        }

        /// <summary>
        /// Used for non-HTTP failures such as those ExecuteRequestAsync catches generically.
        /// Headers gets an empty dictionary, so the header loop in ToString prints nothing instead
        /// of throwing on null.
        /// </summary>
        public ElveriaApiException(string message, Exception innerException = null)
            : base(message, innerException)
        {
            Response = string.Empty;
            Headers = new Dictionary<string, IEnumerable<string>>();
        }
        
        /// <summary>
        /// Takes the inner exception's headers when one is given, but not its status code or
        /// response body, so ToString still reports status 0 through the default branch.
        /// </summary>
        public ElveriaApiException(string message, API.v7.ApiException innerException = null)
            : base(message, innerException)
        {
            Response = string.Empty;
            Headers = innerException?.Headers ?? new Dictionary<string, IEnumerable<string>>();
        }
        
        public ElveriaApiException(string message, API.v9.ApiException innerException = null!)
            : base(message, innerException)
        {
            Response = string.Empty;
            Headers = innerException?.Headers ?? new Dictionary<string, IEnumerable<string>>();
        }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; set; }
        public string Response { get; set; }
        public int StatusCode { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();

            // Only 401 and 400 get dedicated banners. Any other code, including 0 from the
            // message-based constructors, gets the one-line generic header. Both banners then fall
            // through to the full report below, except in the archived-document case.
            switch (StatusCode)
            {
                case 401:
                    sb.AppendLine("===========================================================================================");
                    sb.AppendLine("!!! ATTENTION !!!");
                    sb.AppendLine("Unauthorized request to Elveria API");
                    sb.AppendLine("Please check your Elveria API credentials and try again.");
                    sb.AppendLine("If the issue persists, please contact the support team.");
                    sb.AppendLine("===========================================================================================");
                    break;
                case 400:
                    sb.AppendLine("===========================================================================================");
                    sb.AppendLine("!!! WARNING !!!");
                    sb.AppendLine("Bad request to Elveria API");
                    sb.AppendLine("Please check your request and try again.");
                    sb.AppendLine("If the issue persists, please contact the support team.");
                    sb.AppendLine("===========================================================================================");

                    // This only parses a non-empty body. A body that is not valid JSON leaves
                    // response400 null, so it falls through to the full report.
                    if (!string.IsNullOrEmpty(Response))
                    {
                        ElveriaDownloadDocument400Error response400 = null;
                        try
                        {
                            response400 = JsonConvert.DeserializeObject<ElveriaDownloadDocument400Error>(Response);
                        }
                        catch (JsonException)
                        {
                        }
                        // The property pattern matches only a non-null result whose ErrorCode is
                        // 60001; other 400 codes print the full report.
                        if (response400 is { ErrorCode: 60001 })
                        {
                            // A missing ValidationErrors list makes this null through ?., so no
                            // hint is printed. For example, a body with ErrorCode 60001 and one
                            // entry whose DefaultMessage equals the string below exactly gives the
                            // WARNING banner plus the hint. Equals compares ordinally and
                            // case-sensitively, so any other wording or casing does not match.
                            var alreadyArchivedMessage = response400.ValidationErrors?.FirstOrDefault(
                                e => "Das Dokument wurde bereits archiviert!".Equals(e.DefaultMessage));
                            if (alreadyArchivedMessage != null)
                            {
                                sb.AppendLine("HINT --> Document is already archived!");
                                sb.AppendLine("===========================================================================================");
                                
                                // Returning early leaves status, headers, response body and inner
                                // exception out of the report for this case.
                                return sb.ToString();
                            }   
                        }
                    }
                    break;
                default:
                    sb.AppendLine("Elveria API Exception:");
                    break;
            }

            sb.AppendLine($"Status Code: {StatusCode}");
            sb.AppendLine($"Message: {Message}");
            sb.AppendLine("===========================================================================================");
            sb.AppendLine("Headers:");
            // Headers must not be null here. The message-based constructors guarantee that, while
            // the ApiException constructors take whatever the source exception holds.
            foreach (var header in Headers)
            {
                sb.AppendLine($"{header.Key}: {string.Join(", ", header.Value)}");
            }
            sb.AppendLine("===========================================================================================");
            sb.AppendLine("Response:");
            sb.AppendLine(Response);
            sb.AppendLine("===========================================================================================");
            sb.AppendLine("Inner Exception:");
            // Appends the full ToString of the wrapped exception, which for ApiException-based
            // instances is the generated client's exception.
            sb.AppendLine(InnerException?.ToString() ?? "No inner exception");

            return sb.ToString();
        }
    }
}
