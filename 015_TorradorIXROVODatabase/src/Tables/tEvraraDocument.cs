/*
 * Metadata of an attached document. It holds an optional complaint and folder, name, path, MD5
 * hash and size, and who attached or modified it. Flags mark confidentiality, compression,
 * deletion and the kind of source. The content itself is kept in tEvraraDocumentData rows that
 * share the DocumentID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraDocument
{
    [Key]
    public int DocumentID { get; set; }

    [ForeignKey(nameof(tEvraraComplaint))]
    public int? ComplaintID { get; set; }

    public int? FolderID { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public string DocumentPath { get; set; }

    public string CaseIdHospital { get; set; }

    public string MD5Hash { get; set; }

    public int? DataSize { get; set; }

    /// <summary>
    /// AttachedBy is a non-nullable int, so every document must name an existing tEvraraUser.
    /// ModifiedBy below is a plain nullable column with no navigation.
    /// </summary>
    [ForeignKey(nameof(tEvraraUser))]
    public int AttachedBy { get; set; }

    public DateTime? AttachedOn { get; set; }

    public int? ModifiedBy { get; set; }

    public bool IsConfidential { get; set; }

    public bool IsCompressed { get; set; }

    public bool IsDeleted { get; set; }

    public bool? IsQUAMERA { get; set; }

    public bool? IsEmail { get; set; }

    public bool? IsScan { get; set; }

    public bool? IsPhoneNotice { get; set; }

    public virtual tEvraraComplaint tEvraraComplaint { get; set; }

    public virtual tEvraraUser tEvraraUser { get; set; }

    public virtual tEvraraDocumentData tEvraraDocumentData { get; set; }
}
