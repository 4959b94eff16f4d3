using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.EdiFact.Mapping
{
    /// <summary>
    /// Segment-level twin of <see cref="MappableEdiMessageBase{TDbContext, TDto, TEntity}"/>: maps a segment
    /// (or composite) dto to its tEvrara table row and back.
    /// </summary>
    public abstract class MappableEdiSegmentBase<TDbContext, TDto, TEntity> : IMappable, IMappableBase<TDbContext, TDto, TEntity>
        where TDbContext : DbContext
        where TDto : IMappableBase<TDbContext, TDto, TEntity>, new()
        where TEntity : tEvraraAbstractGuidTable, new()
    {
        /// <summary>
        /// Dto to entity (the entity is added to the context given in Items["DbContext"], then
        /// <see cref="SetupRestOfEntity"/> runs) and entity to dto.
        /// </summary>
        public virtual Profile GetMapperProfile()
        {
            var profile = new MappableProfile();

            var toEntity = profile.CreateMap<TDto, TEntity>()
                .ForMember(dest => dest.CreatedUtc, opt => opt.Ignore())
                .ForMember(dest => dest.UpdatedUtc, opt => opt.Ignore())
                .ForMember(dest => dest.ValidUntil, opt => opt.Ignore())
                .AfterMap((dto, entity, ctx) =>
                {
                    if (!ctx.TryGetItems(out var items) || !items.TryGetValue("DbContext", out var db) || db is not TDbContext context)
                    {
                        return;
                    }

                    if (context.Entry(entity).State == EntityState.Detached)
                    {
                        dto.CreateDataFromDto(context, entity);
                    }

                    items.TryGetValue("CurrentStatus", out var status);
                    dto.SetupRestOfEntity(context, entity, ctx.Mapper, ctx, status as ISuccessOrErrors);
                });
            DtoToEntityProjection?.Invoke(toEntity);

            var toDto = profile.CreateMap<TEntity, TDto>()
                .ForSourceMember(src => src.CreatedUtc, opt => opt.DoNotValidate())
                .ForSourceMember(src => src.UpdatedUtc, opt => opt.DoNotValidate())
                .ForSourceMember(src => src.ValidUntil, opt => opt.DoNotValidate());
            EntityToDtoProjection?.Invoke(toDto);
            toDto.AfterMap((entity, dto, ctx) =>
            {
                if (ctx.TryGetItems(out var items) && items.TryGetValue("DbContext", out var db) && db is TDbContext context)
                {
                    dto.SetupRestOfDto(context, entity, ctx);
                }
            });

            return profile;
        }

        /// <summary>
        /// Used to configure the conversion from dto to the database entity
        /// </summary>
        protected internal virtual Action<IMappingExpression<TDto, TEntity>> DtoToEntityProjection => null;

        /// <summary>
        /// Used to configure the conversion from the database entity to dto
        /// </summary>
        protected internal virtual Action<IMappingExpression<TEntity, TDto>> EntityToDtoProjection => null;

        public virtual IMappableBase<TDbContext, TDto, TEntity> SetupRestOfDto(TDbContext context, TEntity entity, ResolutionContext ctx = null)
        {
            return this;
        }

        public abstract TEntity FindItemUntracked(TDbContext context, ResolutionContext ctx);

        public abstract TEntity FindItemTrackedForUpdate(DbContext context, ResolutionContext ctx);

        public virtual ISuccessOrErrors<TEntity> CreateDataFromDto(TDbContext context, TEntity destination)
        {
            context.Entry(destination).State = EntityState.Added;
            return SuccessOrErrors<TEntity>.SuccessWithResult(destination);
        }

        /// <summary>
        /// To be overridden - sets up what the mapping cannot (children mapped by hand)
        /// </summary>
        public virtual TEntity SetupRestOfEntity(TDbContext context, TEntity entity, IRuntimeMapper mapper, ResolutionContext ctx, ISuccessOrErrors status)
        {
            return entity;
        }

        public virtual ISuccessOrErrors<TEntity> UpdateDataFromDto(TDbContext context, TEntity destination, TEntity original)
        {
            context.Entry(original).State = EntityState.Detached;
            context.Entry(destination).State = EntityState.Modified;
            return SuccessOrErrors<TEntity>.SuccessWithResult(destination);
        }

        /// <summary>
        /// Whether a stored row belongs to this dto; composites narrow it to their parent.
        /// </summary>
        public virtual bool IsValidChildEntity(TEntity entity)
        {
            return true;
        }

        private class MappableProfile : Profile
        {
        }
    }
}
