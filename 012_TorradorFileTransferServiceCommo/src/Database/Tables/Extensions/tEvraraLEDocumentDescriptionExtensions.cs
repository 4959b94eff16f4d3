/*
 * Fills a document description row from a DTO, looking up the document type, kind and process in
 * tables of the database context. Most fields are overwritten. An archive date, origin or folder
 * id already on the row is kept. A missing folder id is derived from the type of the matched
 * process.
 */
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLEDocumentDescriptionExtensions
{
    public static tEvraraLEDocumentDescription Map(this tEvraraLEDocumentDescription desc, DateTime? archivedDate,
        LeFileDto doc, IXROVOAppDbContext database)
    {
        // If any lookup set is missing, this throws before any field is written.
        ArgumentNullException.ThrowIfNull(database.tEvraraLeDocumentType);
        ArgumentNullException.ThrowIfNull(database.tEvraraLeDocumentKind);
        ArgumentNullException.ThrowIfNull(database.tEvraraLEProcess);

        // When a lookup finds no match, the matching id below stays null and the method carries
        // on.
        var tDoc = database.tEvraraLeDocumentType.FirstOrDefault(t => t.DocumentType.Equals(doc.DocumentType));
        var tKind = database.tEvraraLeDocumentKind.FirstOrDefault(k => k.DocumentKind.Equals(doc.DocumentArt));
        var tProzess = database.tEvraraLEProcess.FirstOrDefault(l => l.VorgangsId == doc.VorgangsId);
        
        desc.ArchiviertAm ??= archivedDate;
        // A null creation time falls back to the local current time. Otherwise its DateTime part
        // is treated as UTC and converted to local time.
        desc.CreateDate = doc.CreateDat == null ? DateTime.Now : TimeZoneInfo.ConvertTimeFromUtc(doc.CreateDat.Value.DateTime, TimeZoneInfo.Local);
        desc.UploadedOn = doc.CreateDat == null ? DateTime.Now : TimeZoneInfo.ConvertTimeFromUtc(doc.CreateDat.Value.DateTime, TimeZoneInfo.Local);
        desc.Deletable = doc.Deletable;
        desc.DocumentDescription = doc.Description;
        desc.documentId = doc.Id;
        desc.DocumentName = doc.OriginalFileName;
        desc.DocumentOrder = doc.Order;
        desc.DocumentSize = doc.Size is null ? null : (int)doc.Size;
        desc.DocumentType = tDoc?.ID;
        desc.Filelocation = doc.FileLocation;
        desc.Fingerprint = doc.Fingerprint;
        desc.Fristgerecht = doc.Fristgerecht;
        desc.GroupId = doc.GroupId;
        desc.MimeType = doc.Mimetype;
        desc.OriginalFileName = doc.Name;
        // An origin already on the row takes precedence over the DTO's origin.
        desc.Ursprung = string.IsNullOrEmpty(desc.Ursprung) ? doc.Ursprung : desc.Ursprung;
        desc.VorgangsId = doc.VorgangsId;
        desc.DocumentKind = tKind?.Id;
        desc.ExportTime = doc.ExportTime?.DateTime;
        desc.QuittiertAm = doc.QuittiertAm == null
            ? null
            : TimeZoneInfo.ConvertTimeFromUtc(doc.QuittiertAm.Value.DateTime, TimeZoneInfo.Local);
        if (tProzess == null)
        {
            return desc;
        }

        // An existing folder id is never replaced. A null one with process type LEP_EMIT becomes
        // 17, and any unlisted type keeps it null.
        if (desc.FolderID == null)
        {
            desc.FolderID = tProzess.VorgangsTyp switch
            {
                "LEP_ANFORDERUNG" => 10,
                "LEP_INFORMATION" => 11,
                "LEP_VDP" => 12,
                "LEP_EMIT" => 17,
                "LEP_UBL" => 19,
                "LEP_VBT" => 18,
                "LEP_EPG" => 20,
                _ => desc.FolderID
            };
        }

        return desc;
    }
}
