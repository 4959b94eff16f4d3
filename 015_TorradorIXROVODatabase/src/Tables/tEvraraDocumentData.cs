using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Stored content of a document; key (SeqNum, DocumentID) is configured in OnModelCreating.
/// </summary>
public class tEvraraDocumentData
{
    public int DocumentID { get; set; }

    public int SeqNum { get; set; }

    public byte[] Data { get; set; }

    /// <summary>
    /// The size of Data in bytes (the start-up backup writes it beside the content).
    /// </summary>
    public int? DataSize { get; set; }

    [ForeignKey(nameof(DocumentID))]
    public virtual tEvraraDocument tEvraraDocument { get; set; }
}
