/*
 * Describes one stored file: its name and location, its type, class and event codes with their
 * texts, and its timestamps, size, order and flags. It has no logic. Every value-type field is
 * nullable, so a field the source does not send stays null instead of defaulting to false or zero.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using System;

    public class LeFileDTO
    {
        /// <summary>
        /// The timestamps here are DateTimeOffset, so each value keeps the offset the source gave
        /// it.
        /// </summary>
        public DateTimeOffset? ArchiviertAm { get; set; }

        public string ClassCode { get; set; }

        public string ClassCodeText { get; set; }

        public DateTimeOffset? QuittiertAm { get; set; }

        public DateTimeOffset? CreateDat { get; set; }

        public bool? Deletable { get; set; }

        public string Description { get; set; }

        public string DocumentArt { get; set; }

        public string DocumentType { get; set; }

        public string FileLocation { get; set; }

        public string Fingerprint { get; set; }

        public bool? Fristgerecht { get; set; }

        public string GroupId { get; set; }

        public string Id { get; set; }

        public string Mimetype { get; set; }

        public string Name { get; set; }

        public int? Order { get; set; }

        public string OriginalFileName { get; set; }

        public long? Size { get; set; }

        public string Ursprung { get; set; }

        public string VorgangsId { get; set; }

        public string EventCodeList { get; set; }

        public string EventCodeListText { get; set; }

        public DateTimeOffset? ExportTime { get; set; }

        public string TypeCode { get; set; }

        public string TypeCodeText { get; set; }
    }
}
