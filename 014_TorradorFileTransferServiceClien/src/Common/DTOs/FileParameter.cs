using System.IO;

namespace Torrador.FileTransfer.Service.Client.Common.DTOs
{
    /// <summary>
    /// A file sent to the Worker: its stream (not disposed here), name and content type.
    /// </summary>
    public class FileParameter
    {
        public FileParameter(Stream data, string fileName = null, string contentType = null)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        public Stream Data { get; }

        public string FileName { get; }

        public string ContentType { get; }
    }
}
