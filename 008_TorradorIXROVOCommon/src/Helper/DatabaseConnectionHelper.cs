using System.Data.Common;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Security.Encryption;

namespace Torrador.IXROVO.Common.Helper
{
    public static class DatabaseConnectionHelper
    {
        /// <summary>
        /// Builds the SQL Server connection string of a tenant connection; the stored password is
        /// decrypted. Without a user the Windows login is used.
        /// </summary>
        public static string BuildConnectionString(this Connection connection)
        {
            var builder = new DbConnectionStringBuilder
            {
                ["Server"] = connection.Server,
                ["Database"] = connection.Database,
            };

            if (string.IsNullOrEmpty(connection.User))
            {
                builder["Integrated Security"] = "True";
            }
            else
            {
                builder["User Id"] = connection.User;
                builder["Password"] = SimpleAes.Decrypt(connection.Password);
            }

            builder["TrustServerCertificate"] = "True";
            builder["MultipleActiveResultSets"] = "True";
            builder["Application Name"] = "Torrador.IXROVO";

            return builder.ConnectionString;
        }
    }
}
