// Stand-in for the file argument of the QUAMERA archive's HTTP client package: a stream with its name and type.
namespace QUAMERA.AVP8.WebApiCore.Client
{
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
