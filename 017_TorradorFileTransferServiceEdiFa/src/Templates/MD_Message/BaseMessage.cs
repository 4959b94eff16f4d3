/*
 * Supplies what the message classes built on it share: UNH, FKT, INV and NAD at positions 1 to 4,
 * from which each subclass continues at 5, and an abstract UNT that each subclass places last.
 * MapToEntityAsync stamps the import metadata on the message, then has AutoMapper build the
 * entity, passing the database context, status and logger as mapping items. SetupRestOfEntity
 * copies UNH and UNT values onto the entity; subclasses override it to add grouped rows and then
 * call this version.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.IXROVO.Database;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database.Tables._301;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message
{
    /// <summary>
    /// TEntity must derive from tEvrara301AbstractMessageTable, which carries the Unh_ and Unt_
    /// columns filled in SetupRestOfEntity.
    /// </summary>
    public abstract class BaseMessage<TDto, TEntity> : MappableEdiMessageBase<IXROVOAppDbContext, TDto, TEntity>, IImport301DtoMapperMappableMessage<IXROVOAppDbContext>
        where TDto : BaseMessage<TDto, TEntity>, new()
        where TEntity : tEvrara301AbstractMessageTable, new()
    {
        public abstract UNT UNT { get; set; }

        /// <summary>
        /// NotMapped keeps EF Core from storing Id, and the projection below stops AutoMapper from
        /// copying it to the entity's Id.
        /// </summary>
        [IgnoreWritingFor(ActionFlags.All)]
        [NotMapped]
        public System.Guid Id { get; set; }

        [PosAttribute(1)]
        [DataMember]
        public override UNH UNH { get; set; }

        [PosAttribute(2)]
        [RequiredAttribute]
        [DataMember]
        public FKT FKT { get; set; }

        [PosAttribute(3)]
        [RequiredAttribute]
        [DataMember]
        public override INV INV { get; set; }

        [PosAttribute(4)]
        [RequiredAttribute]
        [DataMember]
        public NAD NAD { get; set; }

        protected internal override Action<IMappingExpression<TDto, TEntity>> DtoToEntityProjection
            => opts =>
            {
                opts
                    .ForMember(dest => dest.Id, opt => opt.Ignore());
            };

        public override TEntity SetupRestOfEntity(IXROVOAppDbContext context, TEntity entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            entity.Unh_Nachrichtenreferenznummer_01 = UNH.MessageReferenceNumber_01;
            entity.Unh_Nachrichtentyp_Kennung_02 = UNH.MessageIdentifier_02.MessageType_01;
            entity.Unh_Version_03 = UNH.MessageIdentifier_02.MessageVersionNumber_02;
            entity.Unh_Freigabenummer_04 = UNH.MessageIdentifier_02.MessageReleaseNumber_03;
            entity.Unh_Verwaltende_Organisation_05 = UNH.MessageIdentifier_02.ControllingAgencyCoded_04;

            // An empty or non-numeric segment count stores 0 instead of throwing: "14" stores 14,
            // while "1A" stores 0.
            entity.Unt_Datenaustauschzaehler_01 = (int.TryParse(UNT.NumberofSegmentsinaMessage_01, out var datenaustauschzaehler)) ? datenaustauschzaehler : 0;
            entity.Unt_Datenaustauschreferenz_02 = UNT.MessageReferenceNumber_02;

            return base.SetupRestOfEntity(context, entity, mapper, ctx, status);

        }

        public async Task<ISuccessOrErrors> MapToEntityAsync(IXROVOAppDbContext context, IMapper mapper, DateTime importDate, string importFileName, string importFileHash, ILogger logger)
        {

            ISuccessOrErrors<TDto> status = SuccessOrErrors<TDto>.SuccessWithResult(default, "Success");

            ImportDate = importDate;
            ImportFileName = importFileName;
            ImportFileHash = importFileHash;

            // The items let code running inside the mapping reach the context, the shared status
            // and the logger.
            var entity = mapper.Map<TEntity>(this, opts =>
            {
                opts.Items["DbContext"] = context;
                opts.Items["CurrentStatus"] = status;
                opts.Items["Logger"] = logger;
            });

            // Only the status leaves this method, or null when mapping yields no entity; the
            // entity itself is neither returned nor saved here.
            return (entity == null ? null : status);
        }
    }
}
