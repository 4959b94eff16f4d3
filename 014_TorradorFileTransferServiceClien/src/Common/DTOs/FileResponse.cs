/*
 * Wraps one Worker file download so that a single Dispose call releases the content stream, the
 * HTTP response and the client object handed in.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Torrador.FileTransfer.Service.Client.Common.DTOs
{
    /// <summary>
    /// A file answer of the Worker. Disposing it releases the stream and the HTTP response.
    /// </summary>
    public class FileResponse : IDisposable
    {
        private readonly IDisposable _client;
        private readonly IDisposable _response;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream,
            IDisposable client, IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _client = client;
            _response = response;
        }

        public int StatusCode { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }

        public Stream Stream { get; }

        /// <summary>
        /// Releases the stream first, then the response, then the client; each step is skipped when
        /// its object is null, so a response built without a client or stream can still be
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            Stream?.Dispose();
            _response?.Dispose();
            _client?.Dispose();
        }
    }
}
