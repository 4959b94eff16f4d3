// Stands in for the EdiFabric library (not served here): its activation. The reader and writer work
// only once a token from the licence server has been set. A serial key cannot be checked here, so
// Set activates nothing. No key or token is made anywhere.
namespace EdiFabric
{
    public static class SerialKey
    {
        private static volatile string _token;

        /// <summary>The token last set.</summary>
        public static string Token => _token;

        /// <summary>Activates the reader and writer with a token from the licence server.</summary>
        public static void SetToken(string token) => _token = token;

        /// <summary>Takes a serial key; none can be checked here, so this activates nothing.</summary>
        public static void Set(string serialKey, bool validate)
        {
        }

        internal static void EnsureActive()
        {
            if (string.IsNullOrEmpty(_token))
            {
                throw new InvalidOperationException("EdiFabric is not activated: no token has been set (SerialKey.SetToken).");
            }
        }
    }
}
