using System;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.IXROVO.Database.CustomQueryResults;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;

namespace Torrador.IXROVO.Database;


public partial class IXROVOAppDbContext : DbContext
{
    public virtual DbSet<tEvrara301SegmentTXT> tEvrara301SegmentTXT { get; set; }
    public virtual DbSet<tEvrara301AUFN> tEvrara301AUFN { get; set; }
    public virtual DbSet<tEvrara301SegmentEAD> tEvrara301SegmentEAD { get; set; }
    public virtual DbSet<tEvrara301SegmentEBG> tEvrara301SegmentEBG { get; set; }
    public virtual DbSet<tEvrara301SegmentETL> tEvrara301SegmentETL { get; set; }
    public virtual DbSet<tEvrara301SegmentNDG> tEvrara301SegmentNDG { get; set; }
    public virtual DbSet<tEvrara301RECH> tEvrara301RECH { get; set; }
    public virtual DbSet<tEvrara301SegmentFAB> tEvrara301SegmentFAB { get; set; }
    public virtual DbSet<tEvrara301SegmentOKN> tEvrara301SegmentOKN { get; set; }
    public virtual DbSet<tEvrara301SegmentSTA> tEvrara301SegmentSTA { get; set; }
    public virtual DbSet<tEvrara301FEHL> tEvrara301FEHL { get; set; }
    public virtual DbSet<tEvrara301INKA> tEvrara301INKA { get; set; }
    public virtual DbSet<tEvrara301KAIN> tEvrara301KAIN { get; set; }
    public virtual DbSet<tEvrara301SegmentPVV> tEvrara301SegmentPVV { get; set; }
    public virtual DbSet<tEvrara301SegmentPVT> tEvrara301SegmentPVT { get; set; }
    public virtual DbSet<tEvrara301KANT> tEvrara301KANT { get; set; }
    public virtual DbSet<tEvrara301KHIN> tEvrara301KHIN { get; set; }
    public virtual DbSet<tEvrara301SegmentIFA> tEvrara301SegmentIFA { get; set; }
    public virtual DbSet<tEvrara301SegmentIFT> tEvrara301SegmentIFT { get; set; }
    public virtual DbSet<tEvrara301ZAHL> tEvrara301ZAHL { get; set; }
    public virtual DbSet<tEvrara301SegmentENT> tEvrara301SegmentENT { get; set; }
    public virtual DbSet<tEvrara301VERL> tEvrara301VERL { get; set; }
    public virtual DbSet<tEvrara301ZGUT> tEvrara301ZGUT { get; set; }
    public virtual DbSet<tEvrara301SegmentFHL> tEvrara301SegmentFHL { get; set; }

    /// <summary>
    /// Runs the repair procedure once per case id, one after another and awaited in turn. An empty
    /// array runs nothing. Passing a null array throws when the foreach starts.
    /// </summary>
    public async Task CorrectMissingAufenthaltRecords(params int[] caseIds)
    {
        // Faelle is only used to run the procedure, so it must be set before any call is made.
        ArgumentNullException.ThrowIfNull(Faelle, nameof(Faelle));
        foreach (var c in caseIds)
        {
            // The interpolated string's doubled braces produce the literal text "{0}", which
            // FromSqlRaw then binds as a SQL parameter, so the case id is never spliced into the
            // SQL text. Every query below builds its SQL the same way.
            await Faelle.FromSqlRaw($"CorrectMissingAufenthaltRecords {{{0}}}", c).ToListAsync().ConfigureAwait(false);
        }
    }

#if OLD_301_MODEL // written against an older 301 model (_301_ID, Satzlaufnummer, segment base class); GetOriginal301CaseData is the loader that is built
    /// <summary>
    /// Gathers the stored data-exchange message for one case and the segments recorded under the
    /// same _301_ID. Each kind of segment comes from its own query, and the queries run one after
    /// another on this context. If nothing matches, case301 is null and segments is an empty list.
    /// </summary>
    public async Task<Original301CaseResult> GetOrginial301Case(int caseId)
    {
        // When several AUFN rows share the id, only the one with the highest Satzlaufnummer is
        // kept, and its Fall is loaded with it.
        var case301 = await tEvrara301AUFN.FromSqlRaw($"SELECT * FROM tEVRARA301AUFN WHERE _301_ID = {{{0}}};", caseId)
                                       .Include(c => c.Fall)
                                       .OrderByDescending(c => c.Satzlaufnummer)
                                       .FirstOrDefaultAsync()
                                       .ConfigureAwait(false);

        // The result holds the segments in the order they are queried here, grouped by kind.
        // Within each kind, the newest Satzlaufnummer comes first.
        List<tEvrara301SegmentBase> _301segments = new();

        #region Aufenthalt Segments

        var taetigkeiten = await tEvrara301SegmentTXT.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentTXT WHERE _301_ID = {{{0}}};", caseId)
                                                  .OrderByDescending(c => c.Satzlaufnummer)
                                                  .ToListAsync()
                                                  .ConfigureAwait(false);
        _301segments.AddRange(taetigkeiten);

        var päckchenFallUebertragung = await tEvrara301SegmentEAD.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentEAD WHERE _301_ID = {{{0}}};", caseId)
                                                              .OrderByDescending(c => c.Satzlaufnummer)
                                                              .ToListAsync()
                                                              .ConfigureAwait(false);
        _301segments.AddRange(päckchenFallUebertragung);

        var mutmasslichePflegeklasse = await tEvrara301SegmentEBG.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentEBG WHERE _301_ID = {{{0}}};", caseId)
                                                              .OrderByDescending(c => c.Satzlaufnummer)
                                                              .ToListAsync()
                                                              .ConfigureAwait(false);
        _301segments.AddRange(mutmasslichePflegeklasse);

        var mutmasslicherPflegegrad = await tEvrara301SegmentETL.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentETL WHERE _301_ID = {{{0}}};", caseId)
                                                             .OrderByDescending(c => c.Satzlaufnummer)
                                                             .ToListAsync()
                                                             .ConfigureAwait(false);
        _301segments.AddRange(mutmasslicherPflegegrad);

        var päckchenPruefergebnis = await tEvrara301SegmentNDG.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentNDG WHERE _301_ID = {{{0}}};", caseId)
                                                           .OrderByDescending(c => c.Satzlaufnummer)
                                                           .ToListAsync()
                                                           .ConfigureAwait(false);
        _301segments.AddRange(päckchenPruefergebnis);

        var rehaempfehlung = await tEvrara301RECH.FromSqlRaw($"SELECT * FROM tEVRARA301RECH WHERE _301_ID = {{{0}}};", caseId)
                                              .OrderByDescending(c => c.Satzlaufnummer)
                                              .ToListAsync()
                                              .ConfigureAwait(false);
        _301segments.AddRange(rehaempfehlung);

        var ablehnungEmpfehlung = await tEvrara301SegmentFAB.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentFAB WHERE _301_ID = {{{0}}};", caseId)
                                                         .OrderByDescending(c => c.Satzlaufnummer)
                                                         .ToListAsync()
                                                         .ConfigureAwait(false);
        _301segments.AddRange(ablehnungEmpfehlung);

        var päckchenFallabschluss = await tEvrara301SegmentOKN.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentOKN WHERE _301_ID = {{{0}}};", caseId)
                                                           .OrderByDescending(c => c.Satzlaufnummer)
                                                           .ToListAsync()
                                                           .ConfigureAwait(false);
        _301segments.AddRange(päckchenFallabschluss);
        
        var päckchenBearbeitungsstatus = await tEvrara301SegmentSTA.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentSTA WHERE _301_ID = {{{0}}};", caseId)
                                                                .OrderByDescending(c => c.Satzlaufnummer)
                                                                .ToListAsync()
                                                                .ConfigureAwait(false);
        _301segments.AddRange(päckchenBearbeitungsstatus);
        #endregion

        #region Fehler Segments

        var fehler = await tEvrara301FEHL.FromSqlRaw($"SELECT * FROM tEVRARA301FEHL WHERE _301_ID = {{{0}}};", caseId)
                                      .OrderByDescending(c => c.Satzlaufnummer)
                                      .ToListAsync()
                                      .ConfigureAwait(false);
        _301segments.AddRange(fehler);
        #endregion

        #region Begutachtung Segments

        // Only one assessment segment is kept: the newest INKA row. A KAIN row is queried and used
        // only when there is no INKA row.
        tEvrara301SegmentBase begutachtung = await tEvrara301INKA.FromSqlRaw($"SELECT * FROM tEVRARA301INKA WHERE _301_ID = {{{0}}};", caseId)
                                                           .OrderByDescending(c => c.Satzlaufnummer)
                                                           .FirstOrDefaultAsync()
                                                           .ConfigureAwait(false)
                                                           ?? await tEvrara301KAIN.FromSqlRaw($"SELECT * FROM tEVRARA301KAIN WHERE _301_ID = {{{0}}};", caseId)
                                                                               .OrderByDescending(c => c.Satzlaufnummer)
                                                                               .FirstOrDefaultAsync()
                                                                               .ConfigureAwait(false);

        // FirstOrDefaultAsync returns null when neither table has a row, so a null is never added
        // to the list.
        if (begutachtung is not null)
            _301segments.Add(begutachtung);

        var päckchenAllgemein = await tEvrara301SegmentPVV.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentPVV WHERE _301_ID = {{{0}}};", caseId)
                                                       .OrderByDescending(c => c.Satzlaufnummer)
                                                       .ToListAsync()
                                                       .ConfigureAwait(false);
        _301segments.AddRange(päckchenAllgemein);

        var päckchenTaetigkeiten = await tEvrara301SegmentPVT.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentPVT WHERE _301_ID = {{{0}}};", caseId)
                                                          .OrderByDescending(c => c.Satzlaufnummer)
                                                          .ToListAsync()
                                                          .ConfigureAwait(false);
        _301segments.AddRange(päckchenTaetigkeiten);

        var beendingung = await tEvrara301KANT.FromSqlRaw($"SELECT * FROM tEVRARA301KANT WHERE _301_ID = {{{0}}};", caseId)
                                           .OrderByDescending(c => c.Satzlaufnummer)
                                           .ToListAsync()
                                           .ConfigureAwait(false);
        _301segments.AddRange(beendingung);
        #endregion

        #region Empfehlung Segments

        // As with the assessment segment, only the newest KHIN row is kept.
        tEvrara301SegmentBase empfehlung = await tEvrara301KHIN.FromSqlRaw($"SELECT * FROM tEVRARA301KHIN WHERE _301_ID = {{{0}}};", caseId)
                                                         .OrderByDescending(c => c.Satzlaufnummer)
                                                         .FirstOrDefaultAsync()
                                                         .ConfigureAwait(false);

        if (empfehlung is not null)
            _301segments.Add(empfehlung);
        #endregion

        #region Eingliederung Segments

        var eingliederung = await tEvrara301SegmentIFA.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentIFA WHERE _301_ID = {{{0}}};", caseId)
                                                   .OrderByDescending(c => c.Satzlaufnummer)
                                                   .ToListAsync()
                                                   .ConfigureAwait(false);
        _301segments.AddRange(eingliederung);

        var päckchenFallabschluesseEingliederung = await tEvrara301SegmentIFT
                                                            .FromSqlRaw($"SELECT * FROM tEVRARA301SegmentIFT WHERE _301_ID = {{{0}}};", caseId)
                                                            .OrderByDescending(c => c.Satzlaufnummer)
                                                            .ToListAsync()
                                                            .ConfigureAwait(false);
        _301segments.AddRange(päckchenFallabschluesseEingliederung);
        #endregion

        #region Pflegeheim Segments
        // Include loads Zahlungsplanliste in the same query, so the Select below does not trigger
        // one lazy load per row.
        var päckchenZahlungspläne = await tEvrara301ZAHL.FromSqlRaw($"SELECT * FROM tEVRARA301ZAHL WHERE _301_ID = {{{0}}};", caseId)
                                                     .Include(c => c.Zahlungsplanliste)
                                                     .OrderByDescending(c => c.Satzlaufnummer)
                                                     .ToListAsync()
                                                     .ConfigureAwait(false)
                                                     ?? new();

        // The list gets each row's Zahlungsplanliste, not the ZAHL row itself.
        _301segments.AddRange(päckchenZahlungspläne.Select(c => c.Zahlungsplanliste));

        var päckchenärztlicheStellungnahme = await tEvrara301SegmentENT.FromSqlRaw($"SELECT * FROM tEVRARA301SegmentENT WHERE _301_ID = {{{0}}};", caseId)
                                                                    .OrderByDescending(c => c.Satzlaufnummer)
                                                                    .ToListAsync()
                                                                    .ConfigureAwait(false);
        _301segments.AddRange(päckchenärztlicheStellungnahme);

        var verlaufseintrag = await tEvrara301VERL.FromSqlRaw($"SELECT * FROM tEVRARA301VERL WHERE _301_ID = {{{0}}};", caseId)
                                               .OrderByDescending(c => c.Satzlaufnummer)
                                               .ToListAsync()
                                               .ConfigureAwait(false);
        _301segments.AddRange(verlaufseintrag);

        var gutachten = await tEvrara301ZGUT.FromSqlRaw($"SELECT * FROM tEVRARA301ZGUT WHERE _301_ID = {{{0}}};", caseId)
                                         .OrderByDescending(c => c.Satzlaufnummer)
                                         .ToListAsync()
                                         .ConfigureAwait(false);
        _301segments.AddRange(gutachten);

        var päckchenFallabschlüsseHeimbewohner = await tEvrara301SegmentFHL
                                                        .FromSqlRaw($"SELECT * FROM tEVRARA301SegmentFHL WHERE _301_ID = {{{0}}};", caseId)
                                                        .OrderByDescending(c => c.Satzlaufnummer)
                                                        .ToListAsync()
                                                        .ConfigureAwait(false);
        _301segments.AddRange(päckchenFallabschlüsseHeimbewohner);
        #endregion

        // Both properties are always set: case301 may be null, but segments is never null.
        return new()
        {
            case301 = case301,
            segments = _301segments
        };
    }
#endif

    /// <summary>
    /// Configures this context for SQL Server. Lazy-loading proxies are used, so navigation
    /// properties not loaded through Include are fetched on first access; this works only while the
    /// context is still alive.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // A missing or whitespace-only connection string ends the whole process with exit code 2.
        // Nothing is thrown to the caller. The two Fatal entries are written before the exit so
        // the reason and the call stack appear in the log.
        if (string.IsNullOrWhiteSpace(InstanceConnectionString))
        {
            Log.Fatal("No ConnectionString is specified. Please specify an ConnectionString first!");
            Log.Fatal("StackTrace: {stack}", Environment.StackTrace);
            Environment.Exit(2);
        }

        // Execution gets past this check only when InstanceConnectionString is non-empty.
        ArgumentNullException.ThrowIfNull(InstanceConnectionString, nameof(InstanceConnectionString));

        // Interceptors run in the order they are added. Here the diagnose interceptor is
        // registered before the operation interceptor.
        optionsBuilder
            .UseLazyLoadingProxies()
            .AddInterceptors(new tEvrara301DiagnoseInterceptor())
            .AddInterceptors(new tEvrara301OperationInterceptor())
            .UseSqlServer(
                InstanceConnectionString,
                opts =>
                {
                    // The cast drops fractional seconds, so 90.7 s becomes 90. The timeout applies
                    // to every command sent through this context, including the raw-SQL reads and
                    // the repair procedure.
                    opts.CommandTimeout((int)CommandTimeout.TotalSeconds);
                    // Bulk insert is turned off in the bulk extension's options.
                    opts.AddBulk(options => options.EnableBulkInsert(false));
                }
            );
    }
}
