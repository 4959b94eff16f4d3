using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Key-value option row with a string primary key, OptionsKey.
/// </summary>
public class tEvraraOptionen
{
    [Key]
    public string OptionsKey { get; set; }

    public string Value { get; set; }
}
