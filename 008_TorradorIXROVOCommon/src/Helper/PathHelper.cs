using System;
using System.IO;

namespace Torrador.IXROVO.Common.Helper
{
    public static class PathHelper
    {
        /// <summary>
        /// True when the text is a well-formed file system path (it need not exist).
        /// </summary>
        public static bool IsValidPath(this string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }

            try
            {
                Path.GetFullPath(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
