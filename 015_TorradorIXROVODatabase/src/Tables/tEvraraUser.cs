using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// A user of the application; LogIn is the user name the sign-in (Identity) looks up.
/// </summary>
public class tEvraraUser
{
    [Key]
    public int UserID { get; set; }

    public string LogIn { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string FullName { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// Hash of the password in the format of the Identity password hasher.
    /// </summary>
    public string PasswordHash { get; set; }
}
