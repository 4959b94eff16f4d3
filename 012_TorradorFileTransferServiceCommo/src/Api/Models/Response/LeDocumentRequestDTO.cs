/*
 * Converts document requests from the service model and from a database search row into one
 * transfer shape. The list overload hands each entry to the single service-model overload, which
 * also copies the title and code fields. The row overload copies only the six core fields.
 * Properties that are never assigned keep their empty-string defaults, while any assigned value,
 * including null, replaces them.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using System.Collections.Generic;
    using System.Linq;

    public class LeDocumentRequestDTO
    {
        public string DocumentTitle { get; set; }

        public string ClassCode { get; set; }

        public string ClassCodeText { get; set; }

        public string EventCodeList { get; set; }

        public string EventCodeListText { get; set; }

        public string TypeCodeText { get; set; }

        public string TypeCode { get; set; }

        /// <summary>
        /// Null gives null, not an empty sequence. Select is lazy, so the entries are mapped again
        /// on each enumeration.
        /// </summary>
        public static IEnumerable<LeDocumentRequestDTO> Map(IEnumerable<Torrador.CaldaVex.Elveria.Models.DocumentRequestDto> documentRequestListe)
        {
            if (documentRequestListe == null)
            {
                return null;
            }

            return documentRequestListe.Select(dto => Map(dto));
        }

        /// <summary>
        /// Reads dto members directly, so the argument must not be null.
        /// </summary>
        public static LeDocumentRequestDTO Map(Torrador.CaldaVex.Elveria.Models.DocumentRequestDto dto)
        {
            return new LeDocumentRequestDTO
            {
                Id = dto.Id,
                DocumentArt = dto.DocumentArt,
                DocumentType = dto.DocumentType,
                Erlaeuterung = dto.Erlaeuterung,
                MandantOrganisationId = dto.MandantOrganisationId,
                TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId,
                VorgangsId = dto.VorgangsId,
                DocumentTitle = dto.DocumentTitle,
                ClassCode = dto.ClassCode,
                ClassCodeText = dto.ClassCodeText,
                EventCodeList = dto.EventCodeList,
                EventCodeListText = dto.EventCodeListText,
                TypeCodeText = dto.TypeCodeText,
                TypeCode = dto.TypeCode,
            };
        }

        /// <summary>
        /// Reads dto directly, so it must not be null. Id is not assigned and keeps its default,
        /// and the title and code properties stay null.
        /// </summary>
        public static LeDocumentRequestDTO Map(Torrador.IXROVO.Database.Tables.tEvraraLeDocumentRequestSearch dto)
        {
            return new LeDocumentRequestDTO
            {
                DocumentArt = dto.DocumentArt,
                DocumentType = dto.DocumentType,
                Erlaeuterung = dto.Erlaeuterung,
                MandantOrganisationId = dto.MandantOrganisationId,
                TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId,
                VorgangsId = dto.VorgangsId,
            };
        }

        /// <summary>
        /// These initializers only set starting values; Map overwrites them with whatever the
        /// source holds.
        /// </summary>
        public string DocumentArt { get; set; } = string.Empty;

        public string DocumentType { get; set; } = string.Empty;

        public string Erlaeuterung { get; set; } = string.Empty;

        public string Id { get; set; } = string.Empty;

        public string MandantOrganisationId { get; set; } = string.Empty;

        public string TeilnehmerOrganisationId { get; set; } = string.Empty;

        public string VorgangsId { get; set; } = string.Empty;
    }
}
