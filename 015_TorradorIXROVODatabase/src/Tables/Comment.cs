/*
 * Two abstract Entity Framework Core entity bases that share three UTC timestamp columns, each
 * DATETIME2(7) and named in the class-level system-versioning attribute. The second base also adds
 * a GUID key generated by the database. A derived table inherits these columns and their SQL
 * defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFramework.Verify;
using EntityFramework.Verify.Attributes;

namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// The strings name the properties below, so renaming a property without updating its string
    /// puts them out of step.
    /// </summary>
    [IsSystemVersioned("CreatedUtc", "UpdatedUtc", "ValidUntil")]
    public abstract class tEvraraAbstractBaseTable
    {
        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()")]
        public DateTime CreatedUtc { get; set; }

        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()")]
        public DateTime UpdatedUtc { get; set; }

        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "CONVERT([datetime2],'9999-12-31T23:59:59.9999999')")]
        public DateTime ValidUntil { get; set; }
    }

    [IsSystemVersioned("CreatedUtc", "UpdatedUtc", "ValidUntil")]
    public abstract class tEvraraAbstractGuidTable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [SqlDefaultValue(DefaultValue = "NEWID()")]
        public Guid Id { get; set; }

        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()")]
        public DateTime CreatedUtc { get; set; }

        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()")]
        public DateTime UpdatedUtc { get; set; }

        [IsSystemColumn]
        [Column(TypeName = "DATETIME2(7)")]
        [SqlDefaultValue(DefaultValue = "CONVERT([datetime2],'9999-12-31T23:59:59.9999999')")]
        public DateTime ValidUntil { get; set; }
    }
}
