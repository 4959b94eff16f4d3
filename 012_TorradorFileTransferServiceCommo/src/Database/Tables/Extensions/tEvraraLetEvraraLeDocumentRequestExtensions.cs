/*
 * Converts document requests between the LeDocumentRequestDTO API model and the
 * tEvraraLeDocumentRequest row. The two Map methods each build a new object, one per direction,
 * carrying the same twelve data fields and pairing the DTO's Id with the row's ObjectId. Update
 * instead copies those twelve fields onto an existing row. Each method returns null when an input
 * is null rather than throwing.
 */
using System;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions
{
    /// <summary>
    /// tEvraraLetEvraraLeDocumentRequest document request Extensions class
    /// </summary>
    public static class tEvraraLetEvraraLeDocumentRequestExtensions
    {
        /// <summary>
        /// Maps the specified le document request sear DTO.
        /// </summary>
        /// <param name="dto">The DTO.</param>
        /// <returns>tEvraraLeDocumentRequest.</returns>
        public static tEvraraLeDocumentRequest Map(this LeDocumentRequestDTO dto)
        {
            // A null DTO gives null, so mapping a missing DTO yields no row rather than an empty
            // one.
            if (dto == null)
                return null;

            // ObjectId is set from the DTO's Id, the same pairing the reverse Map reads back into
            // Id.
            return new tEvraraLeDocumentRequest
            {
                ObjectId = dto.Id,
                MandantOrganisationId = dto.MandantOrganisationId,
                TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId,
                VorgangsId = dto.VorgangsId,
                DocumentTitle = dto.DocumentTitle,
                DocumentType = dto.DocumentType,
                ClassCode = dto.ClassCode,
                ClassCodeText = dto.ClassCodeText,
                TypeCode = dto.TypeCode,
                TypeCodeText = dto.TypeCodeText,
                EventCodeList = dto.EventCodeList,
                EventCodeListText = dto.EventCodeListText,
                Erlaeuterung = dto.Erlaeuterung
            };
        }

        /// <summary>
        /// Maps the specified document request T.
        /// </summary>
        /// <param name="docT">The document t.</param>
        /// <returns>LeDocumentRequestDTO.</returns>
        public static LeDocumentRequestDTO Map(this tEvraraLeDocumentRequest docT)
        {
            // A null row maps to a null DTO, matching the null handling of the other direction.
            if (docT == null)
                return null;

            return new LeDocumentRequestDTO
            {
                Id = docT.ObjectId,
                MandantOrganisationId = docT.MandantOrganisationId,
                TeilnehmerOrganisationId = docT.TeilnehmerOrganisationId,
                VorgangsId = docT.VorgangsId,
                DocumentTitle = docT.DocumentTitle,
                DocumentType = docT.DocumentType,
                ClassCode = docT.ClassCode,
                ClassCodeText = docT.ClassCodeText,
                TypeCode = docT.TypeCode,
                TypeCodeText = docT.TypeCodeText,
                EventCodeList = docT.EventCodeList,
                EventCodeListText = docT.EventCodeListText,
                Erlaeuterung = docT.Erlaeuterung
            };
        }
        /// <summary>
        /// Mdks the document T update.
        /// </summary>
        /// <param name="tb">The tb.</param>
        /// <param name="docT">The document t.</param>
        /// <returns> tEvraraLeDocumentRequest.</returns>
        public static tEvraraLeDocumentRequest Update(this tEvraraLeDocumentRequest tb, LeDocumentRequestDTO docT)
        {
            // Either argument being null returns null instead of the row, so a caller gets null
            // back even when tb exists and only docT is missing.
            if (docT == null || tb == null)
                return null;

            // ObjectId is not touched here: the row keeps its own identity and the DTO's Id is
            // ignored, unlike in the Map methods.
            tb.MandantOrganisationId = docT.MandantOrganisationId;
            tb.TeilnehmerOrganisationId = docT.TeilnehmerOrganisationId;
            tb.VorgangsId = docT.VorgangsId;
            tb.DocumentTitle = docT.DocumentTitle;
            tb.DocumentType = docT.DocumentType;
            tb.ClassCode = docT.ClassCode;
            tb.ClassCodeText = docT.ClassCodeText;
            tb.TypeCode = docT.TypeCode;
            tb.TypeCodeText = docT.TypeCodeText;
            tb.EventCodeList = docT.EventCodeList;
            tb.EventCodeListText = docT.EventCodeListText;
            tb.Erlaeuterung = docT.Erlaeuterung;

            // The same instance is returned, so the changes are visible through every existing
            // reference to tb.
            return tb;
        }
    }
}
