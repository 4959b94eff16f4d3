using System.IO;
using Microsoft.Extensions.Configuration;
using Serilog;

namespace Torrador.IXROVO.Common.Utils
{
    /// <summary>
    /// Configures Serilog's static logger (Log.Logger) from the "Serilog" section of a JSON
    /// settings file.
    /// </summary>
    public static class ReadOnlyConfiguration
    {
        public static void LoadSerilogSetting(string path)
        {
            var configuration = new ConfigurationBuilder()
                .AddJsonFile(Path.GetFullPath(path), false, false)
                .Build();
            Log.Logger = new LoggerConfiguration().ReadFrom.Configuration(configuration).CreateLogger();
        }

        /// <summary>
        /// Reads the JSON from the stream's current position and puts the position back, so the
        /// caller can read the same content again; the stream stays open.
        /// </summary>
        public static void LoadSerilogSetting(System.IO.Stream stream)
        {
            var position = stream.Position;
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            stream.Position = position;
            copy.Position = 0;

            var configuration = new ConfigurationBuilder()
                .AddJsonStream(copy)
                .Build();
            Log.Logger = new LoggerConfiguration().ReadFrom.Configuration(configuration).CreateLogger();
        }
    }
}
