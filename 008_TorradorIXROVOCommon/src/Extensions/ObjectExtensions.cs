namespace Torrador.IXROVO.Common.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// True when the value (an object or a nullable value) is null.
        /// </summary>
        public static bool IsNull<T>(this T value) => value is null;
    }
}
