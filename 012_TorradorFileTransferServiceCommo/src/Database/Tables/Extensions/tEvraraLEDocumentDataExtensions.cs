/*
 * Sets a document row's id from the DTO, or null when the DTO is null, and its path from filePath,
 * then returns the same row.
 */
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLEDocumentDataExtensions
{
    public static tEvraraLEDocumentData Map(this tEvraraLEDocumentData document, LeFileDto doc, string? filePath)
    {
        document.DocumentId = doc?.Id;
        document.DocumentPath = filePath;

        return document;
    }
}
