namespace Torrador.IXROVO.Database.Helper;

/// <summary>
/// Where the LE-portal documents that the hospital stores itself lie by default: the folder
/// "LePortal" beside the program.
/// </summary>
public static class LePortalInfo
{
    public static string DefaultDataFolder => Path.Combine(AppContext.BaseDirectory, "LePortal");
}
