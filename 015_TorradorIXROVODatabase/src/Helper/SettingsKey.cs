using System;

namespace Torrador.IXROVO.Database.Helper
{
    /// <summary>
    /// This Enum is only for declaring keys in database.
    /// </summary>
    public enum SettingsKey
    {
        /// <summary>
        /// Values are implicit, 0 to 9 in declaration order; inserting or reordering members shifts
        /// the numbers of those after it.
        /// </summary>
        RememberComplaintDB,
        RememberComplaintId,
        MarkDiff,
        WindowState,
        Height,
        Left,
        SurchargeCorrectionAlreadyDisplayed,
        Skin,
        Top,
        Width,
    }
}
