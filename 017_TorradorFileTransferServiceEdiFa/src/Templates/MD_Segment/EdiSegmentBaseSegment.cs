/*
 * Supplies the shared Id of every segment DTO and uses it to look up the matching TEntity row in
 * IXROVOAppDbContext. The row is read either without change tracking or tracked for update.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Framework;
using Microsoft.Extensions.Logging;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.FileTransfer.Service.EdiFact.Interfaces;
using Torrador.FileTransfer.Service.EdiFact.Mapping;
using System;
using System.Net.Http;
using EdiFabric.Core.Model.Edi.Edifact;
using System.Linq;
using System.Linq.Expressions;
using Torrador.FileTransfer.Service.EdiFact.Extensions;
using EdiFabric.Core.Annotations.Edi;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using Torrador.FileTransfer.Service.EdiFact.Attributes;

namespace Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment
{
    public class EdiSegmentBaseSegment<TDto, TEntity> : MappableEdiSegmentBase<IXROVOAppDbContext, TDto, TEntity>
        where TDto : EdiSegmentBaseSegment<TDto, TEntity>, new()
        where TEntity : tEvraraAbstractGuidTable, new()
    {
        /// <summary>
        /// Id is excluded from the database mapping and marked with IgnoreWritingFor for all
        /// actions, so it only serves the lookups below.
        /// </summary>
        [NotMapped]
        [IgnoreWritingFor(ActionFlags.All)]
        public Guid Id { get; set; }

        public override TEntity FindItemUntracked(IXROVOAppDbContext context, ResolutionContext ctx)
        {
            // An Id still at its default Guid returns null without a query; otherwise AsNoTracking
            // reads the first row with that Id, and the context does not track it.
            return Id == Guid.Empty ? null : context.Set<TEntity>().AsNoTracking().FirstOrDefault(e => e.Id == Id);
        }

        public override TEntity FindItemTrackedForUpdate(DbContext context, ResolutionContext ctx)
        {
            // DbSet.Find first checks entities the context already tracks and otherwise queries
            // the database; the result is tracked, so changes to it are saved with the context.
            return Id == Guid.Empty ? null : context.Set<TEntity>().Find(Id);
        }
    }
}
