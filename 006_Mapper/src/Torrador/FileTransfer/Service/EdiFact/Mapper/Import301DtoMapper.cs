/*
 * Maps EDI message DTOs into database entities using one AutoMapper configuration that is built in
 * the constructor. That configuration takes a profile from each concrete DTO class in the
 * IMappable assembly whose mappable base names TDbContext and the class itself.
 * MapAndStoreToDatabaseAsync checks the message type, passes the shared mapper to the message's
 * own MapToEntityAsync, and turns the result into a logged true or false.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using AutoMapper.Internal;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.IXROVO.Database;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.EdiFact.Mapper;

public class Import301DtoMapper<TDbContext> where TDbContext : DbContext
{
    private IMapper Mapper { get; set; }
    public Import301DtoMapper() => InitializeDtoMapper();

    public async Task<bool> MapAndStoreToDatabaseAsync<TDto>(TDto? ediMessage, IXROVOAppDbContext dbContext, DateTime importDate, string importFileName, string importFileHash, ILogger logger)
        where TDto : IImport301DtoMapperMappableMessage<IXROVOAppDbContext>
    {
        ArgumentNullException.ThrowIfNull(ediMessage);
        ArgumentNullException.ThrowIfNull(dbContext);

        // Check if the ediMessage inherits from BaseMessage<,> or SimpleBaseMessage<,>
        if (!ediMessage.GetType().BaseClassesAndInterfaces().Any(t => t.IsGenericType &&
            (t.GetGenericTypeDefinition() == typeof(BaseMessage<,>) || t.GetGenericTypeDefinition() == typeof(SimpleBaseMessage<,>))))
        {
            // Reached when no base class or interface of the runtime type is a closed form of
            // either generic message base.
            throw new InvalidOperationException("The provided DTO does not inherit from BaseMessage or SimpleBaseMessage");
        }

        var resultMapping = await ediMessage.MapToEntityAsync(
            context: dbContext,
            mapper: Mapper,
            importDate: importDate,
            importFileName: importFileName,
            importFileHash: importFileHash,
            logger: logger).ConfigureAwait(false);

        // A null mapping result counts as success; only a non-null result with errors returns
        // false, after each error message is logged.
        if (resultMapping is not null && resultMapping.HasErrors)
        {
            foreach (var error in resultMapping.Errors)
            {
                logger.LogError(error.ErrorMessage);
            }
            return false;
        }

        // Falls back to a fixed text when the result or its success message is null.
        logger.LogInformation(resultMapping?.SuccessMessage ?? "Successfully mapped the EDI message to the database entity - no success message provided");

        return true;
    }

    private void InitializeDtoMapper()
    {
        var config = new MapperConfiguration(cfg =>
        {
            cfg.AddCollectionMappers();
            cfg.AllowNullCollections = true;
            cfg.IgnoreWritingAttributeForActionProperty<TDbContext>();

        // Get all non-abstract types in the Torrador.FileTransfer.Service.EdiFact assembly that implement IMappableBase or IMappableMessageBase for TDbContext
        typeof(IMappable).Assembly.GetTypes()
            .Where(t =>
            {
                // Candidates must be concrete, non-generic classes with a generic direct base and
                // a mappable base or interface somewhere in their hierarchy.
                if (t is not null && t.IsClass && !t.IsAbstract && !t.IsGenericType)
                {
                    var baseType = t.BaseType;
                    if (baseType is not null && baseType.IsGenericType 
                            && (t.BaseClassesAndInterfaces().Any(b => b is not null && b.IsGenericType && (b.GetGenericTypeDefinition() == typeof(IMappableBase<,,>) || b.GetGenericTypeDefinition() == typeof(IMappableMessageBase<,,>)))))
                    {
                        var dtoTypeToMapTo = t.BaseClassesAndInterfaces().FirstOrDefault(b => b is not null && b.IsGenericType && (b.GetGenericTypeDefinition() == typeof(IMappableBase<,,>) || b.GetGenericTypeDefinition() == typeof(IMappableMessageBase<,,>)))?.GetGenericArguments();
                        // The first matching mappable type must have three generic arguments:
                        // TDbContext first and the class itself second. For example, class Foo
                        // based on IMappableBase<TDbContext, Foo, X> qualifies, but one that names
                        // another DTO or context does not.
                        return dtoTypeToMapTo is not null && dtoTypeToMapTo.Length == 3 && dtoTypeToMapTo[0] == typeof(TDbContext) && dtoTypeToMapTo[1] == t;
                    }
                }
                return false;
            }).ToList()
            .ForEach(type =>
            {
                if (!type.IsGenericType)
                {
                    // Each match is created through its parameterless constructor and adds its own
                    // profile; Activator throws for a type that lacks such a constructor.
                    var obj = (IMappable?)Activator.CreateInstance(type);
                    ArgumentNullException.ThrowIfNull(obj, nameof(obj));
                    cfg.AddProfile(obj.GetMapperProfile());
                }
                return;
            });    
        });

        Mapper = config.CreateMapper();
    }
}
