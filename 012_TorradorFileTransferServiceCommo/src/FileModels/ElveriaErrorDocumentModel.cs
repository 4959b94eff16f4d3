/*
 * Holds six settable string properties about a document, including its type, a fingerprint and its
 * original file name, with no logic or validation.
 */
namespace Torrador.FileTransfer.Service.Common.FileModels;

public class ElveriaErrorDocumentModel
{
    public string Id { get; set; }

    public string VorgangsId { get; set; }

    public string ExterneVorgangsnummer { get; set; }

    public string DocumentType { get; set; }

    public string Fingerprint { get; set; }

    public string OriginalFileName { get; set; }
}
