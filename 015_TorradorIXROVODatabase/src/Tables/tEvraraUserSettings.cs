
/*
 * Per-user key/value setting. Id is the key through EF Core's naming convention.
 */
namespace Torrador.IXROVO.Database.Tables;

public class tEvraraUserSettings
{
    public int Id { get; set; }

    public int UserId { get; set; }

    public string SettingsKey { get; set; }

    public string SettingsValue { get; set; }
}
