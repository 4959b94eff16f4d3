/*
 * Serves as the base for EDIFACT message classes that are parsed into themselves and then turned
 * into a database entity through AutoMapper. Derived classes supply the trailing UNT segment and
 * their own segments. This class fixes the UNH header and FKT segment positions and adds a
 * projection that copies header and trailer values into the entity's string columns, for example a
 * UNT segment count of 12 stored as "12". MapToEntityAsync first stamps the import metadata on the
 * message, then runs the mapping with the database context, a shared status object and a logger
 * passed through the mapping options.
 */
using AutoMapper;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;
using EdiFabric.Core.Model.Edi.Edifact;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.EdiFact.Attributes;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;

/// <summary>
/// TDto is constrained to the derived message type itself, so the projection is typed against the
/// concrete message while this base still reads UNH and UNT from it.
/// </summary>
public abstract class SimpleBaseMessage<TDto, TEntity> : MappableEdiMessageBase<IXROVOAppDbContext, TDto, TEntity>,
    IImport301DtoMapperMappableMessage<IXROVOAppDbContext>
    where TDto : SimpleBaseMessage<TDto, TEntity>, new()
    where TEntity : tEvrara301AbstractMessageTable, new()
{
    /// <summary>
    /// Gets or sets the UNT segment.
    /// </summary>
    public abstract UNT UNT { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for the EDI message.
    /// </summary>
    [IgnoreWritingFor(ActionFlags.All)]
    [NotMapped]
    public Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the UNH segment (Message header).
    /// </summary>
    [Pos(1)]
    [DataMember]
    public override UNH UNH { get; set; }

    /// <summary>
    /// Gets or sets the Zusatzdaten in Rechnungsmitteilung (FKT) segment.
    /// </summary>
    [Required]
    [Pos(2)]
    [DataMember]
    public FKT FKT { get; set; }

    /// <summary>
    /// Gets or sets the Sonstige Rechnungsdatan (INV) segment.
    /// </summary>
    [IgnoreWritingFor(ActionFlags.All)]
    [NotMapped]
    public override INV INV { get; set; }

    /// <summary>
    /// Overriding this property to map specific properties from TDto to TEntity.
    /// </summary>
    protected internal override Action<IMappingExpression<TDto, TEntity>> DtoToEntityProjection =>
        opts =>
        opts.ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.Unh_Nachrichtenreferenznummer_01,
                opt => opt.MapFrom(src => src.UNH.MessageReferenceNumber_01.ToString()))
            .ForMember(dest => dest.Unh_Nachrichtentyp_Kennung_02,
                opt => opt.MapFrom(src => src.UNH.MessageIdentifier_02.MessageType_01.ToString()))
             .ForMember(dest => dest.Unh_Version_03,
                opt => opt.MapFrom(src => src.UNH.MessageIdentifier_02.MessageVersionNumber_02.ToString()))
            .ForMember(dest => dest.Unh_Freigabenummer_04,
                opt => opt.MapFrom(src => src.UNH.MessageIdentifier_02.MessageReleaseNumber_03.ToString()))
            .ForMember(dest => dest.Unh_Verwaltende_Organisation_05,
                opt => opt.MapFrom(src => src.UNH.MessageIdentifier_02.ControllingAgencyCoded_04.ToString()))
            .ForMember(dest => dest.Unt_Datenaustauschzaehler_01,
                opt => opt.MapFrom(src => src.UNT.NumberofSegmentsinaMessage_01.ToString()))
            .ForMember(dest => dest.Unt_Datenaustauschreferenz_02,
                opt => opt.MapFrom(src => src.UNT.MessageReferenceNumber_02.ToString()))
               ;

    /// <summary>
    /// Returns the status object that the mapping can update, or null when the mapper produces no
    /// entity. The entity itself is never handed back to the caller.
    /// </summary>
    public async Task<ISuccessOrErrors> MapToEntityAsync(IXROVOAppDbContext context, IMapper mapper,
        DateTime importDate, string importFileName, string importFileHash, ILogger logger)
    {
        // Starts as a success with no result. Mapping code that reads the CurrentStatus item
        // receives this same instance.
        ISuccessOrErrors<TDto> status = Mapping.SuccessOrErrors<TDto>.SuccessWithResult(null);

        // The import values are set on the message before Map runs, so any mapping of them sees
        // the current import.
        ImportDate = importDate;
        ImportFileName = importFileName;
        ImportFileHash = importFileHash;

        // The Items entries give resolvers and converters in the mapping configuration access to
        // the database context, status and logger for this one call only.
        TEntity result = mapper.Map<TEntity>(this, optionsObject =>
        {
            optionsObject.Items["DbContext"] = context;
            optionsObject.Items["CurrentStatus"] = status;
            optionsObject.Items["Logger"] = logger;
        });

        if (result is null)
        {
            return null;
        }

        // Whatever the mapping recorded into the shared status during Map is what the caller
        // receives here.
        return status;
    }
}
