/*
 * Response models for a stored document and, for mail documents, the recipients, subject and
 * attachments. Document inherits the success and error fields of BaseResponse. Each MailAttachment
 * can point back to a Document, so a mail document's attachments can nest further documents.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;
public class Document : BaseResponse
{
    public DateTime? AttachedOn { get; set; }
    public int AttachedBy { get; set; }
    public string? AttachedByUserName { get; set; }
    public string? Description { get; set; }
    public string? Name { get; set; }
    public string? DocumentId { get; set; }
    public string? CaseIdHospital { get; set; }
    public int? Size { get; set; }
    /// <summary>
    /// Computed from Size on every read and has no setter.
    /// </summary>
    public string? DataSizeKb => GetDataSizeKb(Size);

    public static string? GetDataSizeKb(int? size)
    {
        var calcVal = 0.0;
        // Convert.ToInt32 turns a null Size into 0. Math.Round uses banker's rounding here: 1536
        // bytes is 1.5 and gives 2, while 512 bytes is 0.5 and rounds to 0, so it is shown as "<
        // 1", as are zero and negative sizes.
        calcVal = Math.Round((Convert.ToInt32(size) / 1024.0), 0);

        if (calcVal <= 0)
        {
            return "< 1";
        }
        else
        {
            // The commas in the format insert the current culture's group separator. For example,
            // 2,048,000 bytes gives 2000, which prints as 2,000 under an en-US culture.
            return $"{calcVal:#,#,#}";
        }
    }
    public int? FolderId { get; set; }
    public bool IsINKA { get; set; }
    public bool IsKAIN { get; set; }
    public bool IsMBEG { get; set; }
    public bool IsANFM { get; set; }
    public bool IsImportedINKA { get; set; }
    public bool IsLE { get; set; }
    public bool IsPhoneNotice { get; set; }
    public bool IsEmail { get; set; }
    public bool IsConfidential { get; set; }
    public bool IsQUAMERA { get; set; }
    public bool IsScan { get; set; }
    public string? FilePath { get; set; }
    public int CaseIdImport { get; set; }
    public string? ViewedBy { get; set; }
    public DateTime? CreatedOn { get; set; }

    /// <summary>
    /// Include overrides any serializer-level setting that ignores nulls, so MBEGComment and
    /// MailMetadata always appear in the output, as null when unset.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Include)]
    public string? MBEGComment { get; set; }

    [JsonProperty(NullValueHandling = NullValueHandling.Include)]
    public MailMetadata? MailMetadata { get; set; }

    public int? ModifiedBy { get; set; }
}

public class MailMetadata
{
    public IList<string> RecipientsTo { get; set; } = default!;
    public IList<string> RecipientsCc { get; set; } = default!;
    public IList<string> RecipientsBcc { get; set; } = default!;
    public string Subject { get; set; } = default!;
    public IList<int> AttachmentIDs { get; set; } = default!;
    public IList<MailAttachment> Attachments { get; set; } = default!;
}

public class MailAttachment
{
    public string Path { get; set; } = default!;
    public string Filename { get; set; } = default!;
    public bool IsFileSystem { get; set; } = default!;
    public int DocumentId { get; set; } = default!;
    public Document? ComplaintDocument { get; set; } = default!;
}
