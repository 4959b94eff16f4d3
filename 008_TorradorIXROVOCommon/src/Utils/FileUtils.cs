using System;
using System.Diagnostics;

namespace Torrador.IXROVO.Common.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// The file version of a program file, or an empty string when it has none or cannot be
        /// read.
        /// </summary>
        public static string GetFileVersion(string path)
        {
            try
            {
                return FileVersionInfo.GetVersionInfo(path).FileVersion ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
