// Stand-in for the helper extensions of the QUAMERA archive's HTTP client package: bearer token and file answers.
using System.Net.Http.Headers;

namespace QUAMERA.AVP8.WebApiCore.Client.Extensions
{
    public static class Extensions
    {
        public static void SetBearerToken(this ClientBase client, string token) => client.BearerToken = token;

        public static string GetContentType(this FileResponse response) =>
            response.Headers.TryGetValue("Content-Type", out var values) ? values.FirstOrDefault() : null;

        /// <summary>The file name of the Content-Disposition header, or null when there is none.</summary>
        public static string GetFilename(this FileResponse response)
        {
            if (!response.Headers.TryGetValue("Content-Disposition", out var values) || !values.Any())
            {
                return null;
            }

            var disposition = ContentDispositionHeaderValue.Parse(values.First());
            return (disposition.FileNameStar ?? disposition.FileName)?.Trim('"');
        }

        /// <summary>Reads the whole body into a memory stream positioned at its start.</summary>
        public static MemoryStream GetMemoryStream(this FileResponse response)
        {
            var memoryStream = new MemoryStream();
            response.Stream.CopyTo(memoryStream);
            memoryStream.Position = 0;
            return memoryStream;
        }
    }
}
