using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;

namespace Torrador.IXROVO.Common.Helper
{
    /// <summary>
    /// Runs work as another Windows user (e.g. to write to a network share). Off Windows there is
    /// no such logon, and the work runs as the current user.
    /// </summary>
    public static class ImpersonateUser
    {
        private const int LogonNewCredentials = 9;
        private const int ProviderWinNt50 = 3;

        public static async Task<T> Impersonate<T>(string domain, string username, string password, Func<Task<T>> action)
        {
            if (!OperatingSystem.IsWindows())
            {
                return await action().ConfigureAwait(false);
            }

            return await ImpersonateWindows(domain, username, password, action).ConfigureAwait(false);
        }

        /// <summary>
        /// The impersonation ends with the work of Impersonate; nothing is left to undo.
        /// </summary>
        public static void UndoImpersonation()
        {
        }

        [SupportedOSPlatform("windows")]
        private static async Task<T> ImpersonateWindows<T>(string domain, string username, string password, Func<Task<T>> action)
        {
            if (!LogonUser(username, domain ?? ".", password, LogonNewCredentials, ProviderWinNt50, out var token))
            {
                throw new UnauthorizedAccessException($"Logon of user {username} failed (error {Marshal.GetLastWin32Error()}).");
            }

            using (token)
            {
                return await WindowsIdentity.RunImpersonatedAsync(token, action).ConfigureAwait(false);
            }
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string username, string domain, string password, int logonType, int logonProvider, out SafeAccessTokenHandle token);
    }
}
