/*
 * A client's API key record: its text, expiry date, IK list and block flag. It also keeps the time
 * of the last contact, with the remote host name and current user.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraMdmClientApiKeys
{
    [Key]
    public int Id { get; set; }

    public string Text { get; set; }

    public DateTime ExpirationDate { get; set; }

    public string IkList { get; set; }

    public bool IsBlocked { get; set; }

    public DateTime LastContact { get; set; }

    public string RemoteHostname { get; set; }

    public string CurrentUser { get; set; }
}
