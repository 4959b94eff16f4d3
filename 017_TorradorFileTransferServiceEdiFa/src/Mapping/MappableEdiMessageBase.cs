using AutoMapper;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.FileTransfer.Service.EdiFact.Mapping
{
    /// <summary>
    /// Type that specifies that entity is of tEVRARA_301 table and/or 301 message, it also defines properties for the 
    /// MD segment, transaction validity and reference
    /// </summary>
    public abstract class MappableEdiMessageBase<TDbContext, TDto,TEntity> : EdiMessage, IMappable, IMappableMessageBase<TDbContext,TDto,TEntity>
        where TDbContext : DbContext
        where TDto: IMappableMessageBase<TDbContext, TDto, TEntity>, new()
        where TEntity : tEvrara301AbstractMessageTable, new()
        {
        /// <summary>
        /// <seealso cref="UNH"/> abstract member
        /// </summary>
        public abstract UNH UNH { get; set; }
        /// <summary>
        /// <seealso cref="Templates.MD_Segment.INV"/> abstract member
        /// </summary>
        public abstract INV INV { get; set; }

        /// <summary>
        /// Sets up an <see cref="AutoMapper.Profile"/> from Entity to this Dto
        /// </summary>
        /// <returns></returns>
        public Profile GetMapperProfile()
        {
            // Each call builds a fresh profile, so the maps are registered once per profile added
            // to the mapper configuration.
            MappableProfile profile = new MappableProfile();

            // map entity to entity
            profile.CreateMap<TEntity, TEntity>();

            // Both directions go into the same profile, keeping the round trip between dto and
            // entity in one configuration.
            CreateDtoToEntityMapping(profile);
            CreateEntityToDtoMapping(profile);

            return profile;
        }

        /// <summary>
        /// Part of the reference, semantic is that typically time of import (or in general of the linkId of n interchanges where m messages belong or are imported together) is needed
        /// along with the file name or file hash of the input file
        /// </summary>
        public DateTime ImportDate { get; set; }
        /// <summary>
        /// Part of the reference, semantic is that typically time of import is needed along with the file name
        /// along with the file name or file hash of the input file
        /// </summary>
        public string ImportFileName { get; set; }
         /// <summary>
         /// Part of the reference, semantic is that typically time of import is needed along with the file name
         /// or file hash of the input file
         /// </summary>
        public string ImportFileHash { get; set;}

        /// <summary>
        /// Used to configure the conversion from dto back to the database entity
        /// </summary>
        protected internal virtual Action<IMappingExpression<TDto, TEntity>> DtoToEntityProjection => null;
        /// <summary>
        /// Used to configure the conversion from the database entity to dto
        /// </summary>
        protected internal virtual Action<IMappingExpression<TEntity, TDto>> EntityToDtoProjection => null;

        /// <summary>
        /// Creates a recipe to convert Dto to back the database entity, it then calls the overridable <see cref="DtoToEntityProjection"/>
        /// to let us modify the mapping 
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        /// <remarks>
        /// In order to map back the read only properties to the database id/key or (ImportId/ForeignKey in this case) we use
        /// AutoMapperExtension.AfterMapMessageSetEntityState which sets the entity state in the change tracker (as if it was loaded)
        /// </remarks>
        private IMappingExpression<TDto, TEntity> CreateDtoToEntityMapping(IProfileExpression profile)
        {
            // Audit and validity columns are ignored so the mapping never overwrites values
            // managed on the entity side; the import fields are read through the interface so the
            // explicit implementation is used.
            var autoMapper = profile.CreateMap<TDto, TEntity>()
                    .ForMember(dest => dest.CreatedUtc, opt => opt.Ignore())
                    .ForMember(dest => dest.UpdatedUtc, opt => opt.Ignore())
                    .ForMember(dest => dest.ValidUntil, opt => opt.Ignore())
                    .ForMember(dest => dest.ImportDate, opt => opt.MapFrom(src => ((IMappableMessageBase<TDbContext, TDto, TEntity>)src).ImportDate))
                    .ForMember(dest => dest.ImportFileName, opt => opt.MapFrom(src => ((IMappableMessageBase<TDbContext, TDto, TEntity>)src).ImportFileName))
                    .ForMember(dest => dest.ImportFileHash, opt => opt.MapFrom(src => ((IMappableMessageBase<TDbContext, TDto, TEntity>)src).ImportFileHash))
                    .ConstructUsingExistingMessageObject<TDbContext, TDto, TEntity>()
                    .AfterMapMessageSetEntityState<TDbContext, TDto, TEntity>();

            // Runs after the base configuration so a derived message can override the ignored or
            // import members; the default null skips it.
            DtoToEntityProjection?.Invoke(autoMapper);

            return autoMapper;
        }

        private IMappingExpression<TEntity, TDto> CreateEntityToDtoMapping(IProfileExpression profile)
        {
            // The audit and validity columns have no counterpart on the dto, so they are excluded
            // from configuration validation rather than reported as unmapped.
            var map = profile.CreateMap<TEntity, TDto>()
                .ForSourceMember(src => src.CreatedUtc, opt => opt.DoNotValidate())
                .ForSourceMember(src => src.UpdatedUtc, opt => opt.DoNotValidate())
                .ForSourceMember(src => src.ValidUntil, opt => opt.DoNotValidate());

            // Applied before the AfterMap below, so custom member mappings are in place when child
            // dtos are set up.
            EntityToDtoProjection?.Invoke(map);

            map.AfterMap((entity, dto, ctx) =>
                {
                    // call additionally to avoid external mapper.Map to lose context for sub objects
                    if(ctx.Items.ContainsKey("DbContext"))
                    {
                        // The entry is stored as an object, so it must hold a TDbContext; any
                        // other context type throws an InvalidCastException here.
                        TDbContext dbContext = (TDbContext)ctx.Items["DbContext"];
                        // Child dtos are only set up when the caller passed the context under the
                        // "DbContext" key; without it the dto keeps just the flat mapped members.
                        dto.SetupRestOfDto(dbContext, entity, ctx);
                    }
                });

            return map;
        }
        /// <summary>
        /// To be overriden - lets a message set up its child dtos after it was mapped from the entity
        /// </summary>
        /// <param name="context"></param>
        /// <param name="entity"></param>
        /// <param name="ctx"></param>
        /// <returns></returns>
         public virtual IMappableMessageBase<TDbContext, TDto, TEntity> SetupRestOfDto(TDbContext context, TEntity entity, ResolutionContext? ctx = null)
         {
             // The default returns the dto unchanged; messages with child dtos override this.
             return this;
         }

        /// <summary>
        /// The stored row of this message: same source file hash and same UNH reference number
        /// </summary>
        public virtual TEntity FindItemUntracked(TDbContext context, ResolutionContext ctx)
        {
            return FindItem(context.Set<TEntity>().AsNoTracking());
        }

        /// <summary>
        /// As <see cref="FindItemUntracked"/>, tracked so the mapping updates it; its segment lists are
        /// loaded so that segments the mapping replaces are let go
        /// </summary>
        public virtual TEntity FindItemTrackedForUpdate(DbContext context, ResolutionContext ctx)
        {
            var entity = FindItem(context.Set<TEntity>());
            if (entity != null)
            {
                foreach (var collection in context.Entry(entity).Collections)
                {
                    collection.Load();
                }
            }

            return entity;
        }

        private TEntity FindItem(IQueryable<TEntity> table)
        {
            if (ImportFileHash == null || UNH?.MessageReferenceNumber_01 == null)
            {
                return null;
            }

            var reference = UNH.MessageReferenceNumber_01;
            return table.FirstOrDefault(e => e.ImportFileHash == ImportFileHash && e.Unh_Nachrichtenreferenznummer_01 == reference);
        }

        /// <summary>
        /// Populates all derived types TEntity,TEntityRef and properties and if their children requires loading from database the context,
        /// is used to load it in the child SetupRestOfEntity...this was we don't duplicate
        /// </summary>
        /// <param name="context"></param>
        /// <param name="entity"></param>
        /// <param name="mapper"></param>
        /// <param name="ctx"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public virtual TEntity SetupRestOfEntity(TDbContext context, TEntity entity, IRuntimeMapper  mapper, ResolutionContext? ctx, ISuccessOrErrors status)
        {
            // The default returns the entity unchanged and reports nothing through status.
            return entity;
        }
        /// <summary>
        /// Inserts this entity (including all properties of derived types) into the database context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        /// <remarks>
        /// Virtual as during cleanup or post processing we might need to delete or update some children and the parent even if removed can be updated
        /// (typically joins are those - add join to group,components,..)
        /// </remarks>
        public virtual ISuccessOrErrors<TEntity> CreateDataFromDto(TDbContext context, TEntity destination)
        {
            // Added makes the next SaveChanges insert the row; a key that already exists in the
            // table fails at save time, not here.
            context.Entry(destination).State = EntityState.Added;
            // The result is always a success; failures only surface when the context is saved.
            return SuccessOrErrors<TEntity>.SuccessWithResult(destination);
        }
        public virtual  ISuccessOrErrors<TEntity> UpdateDataFromDto(TDbContext context, TEntity destination, TEntity original)
        {
            // also detach original! otherwise we are also updating the entry that was previously loaded 
            context.Entry(original).State = EntityState.Detached;
            // the changed object is marked modified so we may update it and save it
            context.Entry(destination).State = EntityState.Modified;
            // The destination instance is the one now tracked, so later edits must be made on it,
            // not on the original.
            return SuccessOrErrors<TEntity>.SuccessWithResult(destination);
        }

        /// <summary>
        /// Used to nest AutoMapper profile creation
        /// </summary>
        private class MappableProfile : Profile 
        {
            /// <summary>
            /// Parameterless constructor lets the profile be created directly and filled with maps
            /// afterwards.
            /// </summary>
            public MappableProfile() : base() { }  
            public MappableProfile(string profileName, Action<IProfileExpression> configurationAction) : base(profileName, configurationAction) { }            
        }
    }
}
