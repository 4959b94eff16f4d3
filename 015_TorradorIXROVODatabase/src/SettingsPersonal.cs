namespace Torrador.IXROVO.Database
{
    /// <summary>
    /// Personal settings of one user, kept as rows of tEvraraUserSettings (see
    /// UserSettingsManager and Helper.SettingsKey).
    /// </summary>
    public class SettingsPersonal
    {
        public SettingsPersonal(int userId)
        {
            UserId = userId;
        }

        public int UserId { get; }

        public int RememberComplaintId { get; set; }

        public string RememberComplaintDB { get; set; }

        public bool MarkDiff { get; set; }

        public FormWindowState WindowState { get; set; }

        public int Height { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public bool SurchargeCorrectionAlreadyDisplayed { get; set; }

        public string Skin { get; set; }
    }

    /// <summary>
    /// State of the user's main window, stored by name.
    /// </summary>
    public enum FormWindowState
    {
        Normal = 0,
        Minimized = 1,
        Maximized = 2,
    }
}
