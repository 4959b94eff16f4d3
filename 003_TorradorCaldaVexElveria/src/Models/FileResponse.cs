/*
 * Bundles an HTTP status code, the headers and a body stream with the client and response objects
 * behind them. One Dispose call releases all three, so callers must not dispose the stream while
 * still using the headers' source objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class FileResponse
        : IDisposable
    {
        /// <summary>
        /// Client and response are kept only so Dispose can release them; nothing else reads them.
        /// </summary>
        private readonly IDisposable _client;
        private readonly IDisposable _response;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, IDisposable client, IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _client = client;
            _response = response;
        }

        public int StatusCode { get; private set; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        public Stream Stream { get; private set; }

        /// <summary>Indicates whether the current client response has been partially written.</summary>
        public bool IsPartial => StatusCode == 206;

        /// <summary>
        /// Disposes the stream first, then the response, then the client. Null-conditional calls
        /// skip any of them that is null.
        /// </summary>
        public void Dispose()
        {
            Stream?.Dispose();
            _response?.Dispose();
            _client?.Dispose();
        }
    }
}
