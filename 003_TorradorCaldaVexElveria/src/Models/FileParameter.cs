/*
 * Wraps a stream with an optional file name and content type. These values are set only through
 * the constructors and exposed through properties with private setters.
 */
using System.IO;
using System.Text.Json.Serialization;

namespace Torrador.CaldaVex.Elveria.Models
{
    public class FileParameter
    {
        /// <summary>
        /// Delegates to the three-argument constructor with null as the content type.
        /// </summary>
        public FileParameter(Stream data, string fileName)
            : this(data, fileName, null)
        { }

        public FileParameter(Stream data, string? fileName = null, string? contentType = null)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        /// <summary>
        /// Stores the caller's stream reference; FileParameter itself never disposes it.
        /// </summary>
        public Stream Data { get; private set; }

        public string? FileName { get; private set; }

        public string? ContentType { get; private set; }
    }
}
