/*
 * Reports which built-in Windows roles the current process identity belongs to, either as a list
 * of labels or as one comma-separated string. GetExecutionLevel checks each role in turn.
 * ExecutionLevel runs that sequence inside a try, so any failure is logged through
 * MDMSeriLog.Instance and replaced by a single fixed entry.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace Torrador.IXROVO.Common.Utils
{
    /// <summary>
    /// Handle with user rights.
    /// </summary>
    public class UserRights
    {
        /// <summary>
        /// Process execution level 
        /// </summary>
        public static IEnumerable<string> ExecutionLevel
        {
            get
            {
                try
                {
                    // ToList forces the iterator to run here. Without it, the role checks would
                    // run later, outside the try, and their exceptions would escape.
                    return UserRights.GetExecutionLevel().ToList();
                }
                catch (Exception ex)
                {
                    MDMSeriLog.Instance.Error(ex, "An error occurred during determinating user rights");
                    return new string[] { "keine oder unbekannte Berechtigung" };
                }
            }
        }

        /// <summary>
        /// Process execution level as string
        /// </summary>
        public static string GetRights()
        {
            // Labels follow the order of the checks, e.g. a member of Administrators and Users
            // gets "Administrator, Benutzer".
            return string.Join(", ", UserRights.ExecutionLevel);
        }

        /// <summary>
        /// Yield the execution level of the current user.
        /// </summary>
        private static IEnumerable<string> GetExecutionLevel()
        {
            // Every matching role adds its own label, used as written, so a user in several roles
            // gets several entries.
            var currentPrincipal = WindowsIdentity.GetCurrent();
            var oUser = new WindowsPrincipal(currentPrincipal);
            if (oUser.IsInRole(WindowsBuiltInRole.Administrator))
                yield return "Administrator";

            if (oUser.IsInRole(WindowsBuiltInRole.AccountOperator))
                yield return "AccountOperator";

            if (oUser.IsInRole(WindowsBuiltInRole.BackupOperator))
                yield return "BackupOperator";

            if (oUser.IsInRole(WindowsBuiltInRole.PowerUser))
                yield return "Hauptbenutzer";

            if (oUser.IsInRole(WindowsBuiltInRole.PrintOperator))
                yield return "PrintOperator";

            if (oUser.IsInRole(WindowsBuiltInRole.Guest))
                yield return "Gast";

            if (oUser.IsInRole(WindowsBuiltInRole.Replicator))
                yield return "Replicator";

            if (oUser.IsInRole(WindowsBuiltInRole.SystemOperator))
                yield return "SystemOperator";

            if (oUser.IsInRole(WindowsBuiltInRole.User))
                yield return "Benutzer";
        }
    }
}
