/*
 * Abstract base for entities holding an imported 301 message. It provides a GUID key, the EDIFACT
 * UNH header and UNT trailer fields, import bookkeeping, and three period columns. The
 * IsSystemVersioned attribute names CreatedUtc, UpdatedUtc and ValidUntil as those period columns.
 * Their SqlDefaultValue attributes have the database supply their values, so derived entities
 * inherit all of this without further mapping.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Verify;
using EntityFramework.Verify.Attributes;

namespace Torrador.IXROVO.Database.Tables._301
{
  /// <summary>
  /// Base table for SCS and TORRADOR GKV-MDS.
  /// </summary>
  [IsSystemVersioned("CreatedUtc", "UpdatedUtc", "ValidUntil")]
  public abstract class tEvrara301AbstractMessageTable
  {
    /// <summary>
    /// DatabaseGenerated(Identity) makes EF Core treat Id as store-generated, and the
    /// SqlDefaultValue attribute gives NEWID() as its database default.
    /// </summary>
    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), SqlDefaultValue(DefaultValue = "NEWID()")]
    public Guid Id { get; set; }

    #region Import/Export information

    /// <summary>
    /// UNH - 01 - Nachrichtenreferenznummer
    /// </summary>
    [StringLength(14)]
    public string Unh_Nachrichtenreferenznummer_01 { get; set; } = default!;

    /// <summary>
    /// UNH - 02 - Nachrichtentyp-Kennung
    /// </summary>
    [StringLength(6)]
    public string Unh_Nachrichtentyp_Kennung_02 { get; set; } = default!;

    /// <summary>
    /// UNH - 03 - Version
    /// </summary>
    [StringLength(3)]
    public string Unh_Version_03 { get; set; } = default!;

    /// <summary>
    /// UNH - 04 - Freigabenummer
    /// </summary>
    [StringLength(3)]
    public string Unh_Freigabenummer_04 { get; set; } = default!;

    /// <summary>
    /// UNH - 05 - Verwaltende Organisation
    /// </summary>
    [StringLength(2)]
    public string Unh_Verwaltende_Organisation_05 { get; set; } = default!;

    /// <summary>
    /// UNT - 01 - Datenaustauschzähler
    /// </summary>
    public int Unt_Datenaustauschzaehler_01 { get; set; } = default!;

    /// <summary>
    /// UNT - 02 - Datenaustauschreferenz
    /// </summary>
    [StringLength(14)]
    public string Unt_Datenaustauschreferenz_02 { get; set; } = default!;

    /// <summary>
    /// ImportDate has no database default, so the importer must set it.
    /// </summary>
    public DateTime ImportDate { get; set; } = default!;

    [StringLength(1000)]
    public string? ImportFileName { get; set; }

    /// <summary>
    /// Unlike the UNH and UNT fields, the file name and hash are nullable, so a row may lack either
    /// one. The hash is limited to 32 characters.
    /// </summary>
    [StringLength(32)]
    public string? ImportFileHash { get; set; }

    #endregion

    #region Metadata

    /// <summary>
    /// default! here only satisfies the compiler; the database defaults provide the real values.
    /// </summary>
    [IsSystemColumn,
     SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()"), Column(TypeName = "DATETIME2(7)")]
    public DateTime CreatedUtc { get; set; } = default!;
    [IsSystemColumn,
     SqlDefaultValue(DefaultValue = "SYSUTCDATETIME()"), Column(TypeName = "DATETIME2(7)")]
    public DateTime UpdatedUtc { get; set; } = default!;
    /// <summary>
    /// The default is the largest datetime2 value, which leaves the current row's validity
    /// open-ended.
    /// </summary>
    [IsSystemColumn,
     SqlDefaultValue(DefaultValue = "CONVERT([datetime2],'9999-12-31T23:59:59.9999999')"), Column(TypeName = "DATETIME2(7)")]
    public DateTime ValidUntil { get; set; } = default!;

    #endregion
  }
}
