/*
 * Returns document types as a two-level tree: the response lists types, and each type lists its
 * kinds, each with a name, description and main-type number.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using System.Collections.Generic;

    public class LeDocumentTypesResponse : BaseResponse
    {
        public IList<DocumentType> DocumentTypes { get; set; }
    }

    public class DocumentType
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int? TypeId { get; set; }

        public IList<DocumentKind> DocumentKinds { get; set; }
    }

    public class DocumentKind
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int? MainDocumentType { get; set; }
    }
}
