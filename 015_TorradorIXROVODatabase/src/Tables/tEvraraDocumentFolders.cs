/*
 * Document folder; tEvraraDocument.FolderID holds such ids without a declared relationship.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraDocumentFolders
{
    [Key]
    public int FolderID { get; set; }
}
