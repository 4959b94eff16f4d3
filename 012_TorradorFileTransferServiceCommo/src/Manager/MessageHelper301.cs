/*
 * Reads and writes EDIFACT messages in the message types listed in TypeFactory, and builds
 * outgoing MBEG and INKA messages from database rows or from a key/value map. Each public read or
 * write path first calls Initialize, which either activates the EDI library with a fixed key or
 * fetches a token through the campus license manager and caches it in this instance. Parsing reads
 * the whole stream through an EdifactReader whose type factory maps the UNH message type to a
 * template class. Writing emits UNA, the given UNB and the message into a memory stream and reads
 * it back as text. The builders chain database lookups and return (null, empty string) when any
 * required row or receiver IK is missing.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using EdiFabric;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Framework;
using EdiFabric.Framework.Readers;
using EdiFabric.Framework.Writers;
using Torrador.IXROVO.Common.Utils;
using Torrador.CampusLicense.Manager.Client;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Segment;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables._301.Messages;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Common.Helper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Common.Extensions;
using Hangfire.Server;
using System.Reflection;

namespace Torrador.FileTransfer.Service.Common.Manager;

public partial class MessageHelper301
{
    /// <summary>
    /// Resolved once in the constructor; its UseOwnEdifactActivation flag decides whether
    /// Initialize fetches tokens at all.
    /// </summary>
    private readonly WorkerConfiguration _workerConfiguration;
    /// <summary>
    /// Cached token for this instance. Initialize reuses it while ExpirationDate is not in the past
    /// and clears it on every failure, so the next call fetches again.
    /// </summary>
    private MdmEdifactTokenResult? _edifactTokenResult;

    public MessageHelper301(IServiceProvider serviceProvider)
    {
        // Resolved from a new scope so the helper can be built from the root provider.
        _workerConfiguration = serviceProvider.CreateScope().ServiceProvider.GetRequiredService<WorkerConfiguration>();
        // In this mode activation happens only here, and Initialize returns at once on every call.
        if (_workerConfiguration.UseOwnEdifactActivation == true)
        {
            SerialKey.Set("YOUR_EDIFABRIC_SERIAL_KEY", false);
        }
    }

    /// <summary>
    /// Makes sure a valid library token is active before any read or write. A cached, unexpired
    /// token is reapplied when the global SerialKey holds another one, or accepted as is when it
    /// matches. Otherwise a new token is requested, and a null result, an error message or an empty
    /// token each clear the cache and throw, so callers never go on without activation.
    /// </summary>
    public async Task Initialize(ILogger logger)
    {
        // Also keeps the cache empty in this mode, so IsEdifactTokenValid then returns false.
        if (_workerConfiguration.UseOwnEdifactActivation == true) return;
        if (_edifactTokenResult != null && !string.IsNullOrEmpty(_edifactTokenResult.Token) &&
            _edifactTokenResult.ExpirationDate >= DateTime.UtcNow)
        {
            // SerialKey is static, so another instance may have set a different token; the cached
            // one is put back before returning.
            if (_edifactTokenResult.Token != null && SerialKey.Token != _edifactTokenResult.Token)
            {
                SerialKey.SetToken(_edifactTokenResult.Token);
                return;
            }
            else if (_edifactTokenResult.Token != null && SerialKey.Token == _edifactTokenResult.Token &&
                     _edifactTokenResult.ExpirationDate >= DateTime.UtcNow)
            {
                return;
            }
        }

        var campusLicenseManager = new MdmCampusLicenseManager(
            logger,
            _workerConfiguration.ProxyUrl,
            _workerConfiguration.ProxyUser,
            _workerConfiguration.ProxyPassword,
            _workerConfiguration.UseSystemProxy
        );
        // The license manager opens this file through the factory delegate, with shared read
        // access.
        var licenseFile = Path.Combine(_workerConfiguration.IXROVOAppPath, "license", "3MMDKManagement.liz");
        var edifactTokenResult =
            await campusLicenseManager.EdiFabricToken(() => new FileStream(licenseFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                .ConfigureAwait(false);

        if (edifactTokenResult == null)
        {
            _edifactTokenResult = null;
            throw new Exception("EdiFabricToken result is null");
        }

        if (!string.IsNullOrEmpty(edifactTokenResult.ErrorMessage))
        {
            _edifactTokenResult = null;
            MDMSeriLog.Instance.Fatal("EdiFabricToken error: {ErrorMessage}", edifactTokenResult.ErrorMessage);
            throw new Exception("EdiFabricToken error: " + edifactTokenResult.ErrorMessage);
        }

        if (string.IsNullOrEmpty(edifactTokenResult.Token))
        {
            _edifactTokenResult = null;
            MDMSeriLog.Instance.Fatal("EdiFabricToken token is null or empty");
            throw new Exception("EdiFabricToken result is null");
        }

        // The cache is set only after SetToken succeeds, so a failed activation is never
        // remembered as valid.
        try
        {
            SerialKey.SetToken(edifactTokenResult.Token);
            _edifactTokenResult = edifactTokenResult;
        }
        catch (Exception e)
        {
            _edifactTokenResult = null;
            logger.LogCritical(e, "EdiFabricToken error: {ErrorMessage}", edifactTokenResult.ErrorMessage);
            throw;
        }
    }

    /// <summary>
    /// Runs Initialize first, then checks the cache. It throws instead of returning false when
    /// fetching fails, and returns false in the own-activation mode.
    /// </summary>
    public async Task<bool> IsEdifactTokenValid(ILogger logger)
    {
        await Initialize(logger).ConfigureAwait(false);
        return _edifactTokenResult != null && !string.IsNullOrEmpty(_edifactTokenResult.Token) &&
               _edifactTokenResult.ExpirationDate >= DateTime.UtcNow;
    }

    /// <summary>
    /// Type factory handed to EdifactReader: picks the template class from the UNH message type. It
    /// must list the same codes as GetMessageType, or the file-based non-generic ParseMessageAsync
    /// throws on a code only one of them knows. The error text joins version and release, e.g. "15"
    /// and "000" give "15000".
    /// </summary>
    public static TypeInfo TypeFactory(UNB unb, UNG ung, UNH unh)
    {
        var type = unh.MessageIdentifier_02.MessageType_01 switch
        {
            "AMBO" => typeof(AMBO).GetTypeInfo(),
            "AUFN" => typeof(AUFN).GetTypeInfo(),
            "ENTL" => typeof(ENTL).GetTypeInfo(),
            "FEHL" => typeof(FEHL).GetTypeInfo(),
            "INKA" => typeof(INKA).GetTypeInfo(),
            "KAIN" => typeof(KAIN).GetTypeInfo(),
            "KANT" => typeof(KANT).GetTypeInfo(),
            "KHIN" => typeof(KHIN).GetTypeInfo(),
            "KOUB" => typeof(KOUB).GetTypeInfo(),
            "MBEG" => typeof(MBEG).GetTypeInfo(),
            "ANFM" => typeof(ANFM).GetTypeInfo(),
            "RECH" => typeof(RECH).GetTypeInfo(),
            "SAMU" => typeof(SAMU).GetTypeInfo(),
            "VERL" => typeof(VERL).GetTypeInfo(),
            "ZAAO" => typeof(ZAAO).GetTypeInfo(),
            "ZAHL" => typeof(ZAHL).GetTypeInfo(),
            "ZGUT" => typeof(ZGUT).GetTypeInfo(),
            _ => throw new Exception($"Transaction {unh.MessageIdentifier_02.MessageType_01} for version {unh.MessageIdentifier_02.MessageVersionNumber_02 + unh.MessageIdentifier_02.MessageReleaseNumber_03} is not supported."),
        };

        return type;
    }

    /// <summary>
    /// Same code-to-class mapping as TypeFactory, returned as a plain Type for comparing parsed
    /// items.
    /// </summary>
    private static Type GetMessageType(string messageType)
    {
        var type = messageType switch
        {
            "AMBO" => typeof(AMBO),
            "AUFN" => typeof(AUFN),
            "ENTL" => typeof(ENTL),
            "FEHL" => typeof(FEHL),
            "INKA" => typeof(INKA),
            "KAIN" => typeof(KAIN),
            "KANT" => typeof(KANT),
            "KHIN" => typeof(KHIN),
            "KOUB" => typeof(KOUB),
            "MBEG" => typeof(MBEG),
            "ANFM" => typeof(ANFM),
            "RECH" => typeof(RECH),
            "SAMU" => typeof(SAMU),
            "VERL" => typeof(VERL),
            "ZAAO" => typeof(ZAAO),
            "ZAHL" => typeof(ZAHL),
            "ZGUT" => typeof(ZGUT),
            _ => throw new Exception($"MessageType {messageType} is not supported."),
        };

        return type;
    }

    /// <summary>
    /// Returns false when building the text or writing the file fails. An exception from Initialize
    /// is thrown before the try block and reaches the caller.
    /// </summary>
    public async Task<bool> WriteMessage(EdiMessage msg, UNB unb, string file, ILogger logger)
    {
        await Initialize(logger).ConfigureAwait(false);
        try
        {
            // The file is written in Latin-1, the same encoding WriteMessageToString uses.
            var encoding = Encoding.GetEncoding("ISO-8859-1");

            var messageString = await WriteMessageToString(msg, unb, logger).ConfigureAwait(false);

            await File.WriteAllTextAsync(file, messageString, encoding).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            logger.LogCritical(e, "Error writing message to send folder! OutputFile: {OutputFile}", file);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes UNA, then the UNB passed in, then the message, in that order, into memory and returns
    /// the result as Latin-1 text.
    /// </summary>
    public async Task<string> WriteMessageToString(EdiMessage msg, UNB unb, ILogger logger)
    {
        await Initialize(logger).ConfigureAwait(false);

        var encoding = Encoding.GetEncoding("ISO-8859-1");

        var writerSettings = new EdifactWriterSettings { Encoding = encoding, Separators = Separators.Edifact };

        using var memoryStream = new MemoryStream();
        // The writer is disposed before LoadToString so all its output is in the stream when it is
        // read back.
        using (var writer = new EdifactWriter(memoryStream, writerSettings))
        {
            await writer.WriteAsync(UNA_MD.Build()).ConfigureAwait(false);
            await writer.WriteAsync(unb).ConfigureAwait(false);
            await writer.WriteAsync(msg).ConfigureAwait(false);
        }

        return LoadToString(memoryStream, encoding);
    }

    /// <summary>
    /// Collects every item of type T from the file into a list, so the whole result is held in
    /// memory.
    /// </summary>
    public async Task<IList<T>> ParseMessage<T>(string file, ILogger logger) where T : IEdiItem
    {
        await Initialize(logger).ConfigureAwait(false);

        IList<T> results = new List<T>();

        await foreach (var item in ParseMessageAsync<T>(file, logger).ConfigureAwait(false))
        {
            results.Add(item);
        }

        return results;
    }

    /// <summary>
    /// Yields only the parsed items that are of type T. Other items, such as interchange headers or
    /// items of other message types, are dropped quietly.
    /// </summary>
    public async IAsyncEnumerable<T> ParseMessageAsync<T>(string file, ILogger logger) where T : IEdiItem
    {
        await Initialize(logger).ConfigureAwait(false);

        // Without a byte order mark the encoding is detected from the content (Latin-1 for a
        // UNOC file).
        var encoding = FileHelper.GetEncoding(file) ?? DetectEncoding(file);

        await using var stream = File.OpenRead(file).AsAsyncDisposable(out var fileStream).ConfigureAwait(false);
        await foreach (var ediItem in ParseMessage(fileStream, logger, encoding).ConfigureAwait(false))
        {
            if (ediItem is T item)
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// Yields only message objects whose class matches the type named in their own UNH. The
    /// expected type is updated at each item that has a UNH property, so items without one, such as
    /// a leading UNB, are skipped. A later trailer is also skipped because its class differs from
    /// the last message type.
    /// </summary>
    public async IAsyncEnumerable<IEdiItem> ParseMessageAsync(string file, ILogger logger)
    {
        await Initialize(logger).ConfigureAwait(false);

        var encoding = FileHelper.GetEncoding(file) ?? DetectEncoding(file);

        await using var stream = File.OpenRead(file).AsAsyncDisposable(out var fileStream).ConfigureAwait(false);
        Type? typeToCheckFor = null;
        await foreach (var ediItem in ParseMessage(fileStream, logger, encoding).ConfigureAwait(false))
        {
            // Reflection is used because the message classes share no typed UNH member here; items
            // without that property give null.
            var header = ediItem?.GetType().GetProperty("UNH")?.GetValue(ediItem) as UNH;
            if (header != null)
            {
                // Throws for a message type that GetMessageType does not know.
                typeToCheckFor = GetMessageType(header.MessageIdentifier_02.MessageType_01);
            }
            if (typeToCheckFor == null || ediItem?.GetType() != typeToCheckFor)
            {
                continue;
            }

            yield return ediItem;
        }
    }

    /// <summary>
    /// Stream variant of the typed filter. Passing no encoding falls back to ISO-8859-1 in
    /// ParseMessageInt.
    /// </summary>
    public async IAsyncEnumerable<T> ParseMessageAsync<T>(Stream stream, ILogger logger, Encoding? encoding = null) where T : IEdiItem
    {
        await Initialize(logger).ConfigureAwait(false);

        await foreach (var ediItem in ParseMessage(stream, logger, encoding).ConfigureAwait(false))
        {
            if (ediItem is T item)
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// The iterator is given to the wrapper together with a non-null item filter and LogError as
    /// its logging callback.
    /// </summary>
    public IAsyncEnumerable<IEdiItem> ParseMessage(Stream stream, ILogger logger, Encoding? encoding = null)
    {
        return ParseMessageInt(stream, logger, encoding).WrapWithTryCatch(null, item => item != null, LogError);
    }

    /// <summary>
    /// Reads the whole stream with ReadToEndAsync before yielding anything, so large inputs are
    /// fully buffered.
    /// </summary>
    private async IAsyncEnumerable<IEdiItem> ParseMessageInt(Stream stream, ILogger logger, Encoding? encoding = null)
    {
        await Initialize(logger).ConfigureAwait(false);

        ArgumentNullException.ThrowIfNull(stream);

        // Falls back to ISO-8859-1 only when the caller passes no encoding. The file-based
        // overloads always pass the detected encoding, so this fallback applies to stream callers
        // only.
        encoding ??= Encoding.GetEncoding("ISO-8859-1");

        // ContinueOnError lets the reader go on past a faulty segment instead of stopping the
        // read.
        var readerSettings = new EdifactReaderSettings
        {
            ContinueOnError = true,
            Encoding = encoding,
            Separators = Separators.Edifact
        };

        using var reader = new EdifactReader(stream, TypeFactory, readerSettings);
        var messageList = await reader.ReadToEndAsync().ConfigureAwait(false);
        foreach (var item in messageList)
        {
            yield return item;
        }
    }

    /// <summary>
    /// Sends errors to the shared Serilog instance, not to the caller's logger.
    /// </summary>
    private static void LogError(Exception e, string message, params object[] propertyValues)
    {
        MDMSeriLog.Instance.Error(e, message, propertyValues);
    }

    /// <summary>
    /// Builds an MBEG with fixed UNH values (reference 00001, version 15, release 000) and fills
    /// FKT, INV and NAD from keys such as FKT_01 or INV_06. A missing key gives an empty field.
    /// </summary>
    public static MBEG BuildMbegFromData(IReadOnlyDictionary<string, string> data)
    {
        var mbsg = new MBEG
        {
            UNH = new UNH
            {
                MessageReferenceNumber_01 = "00001",
                MessageIdentifier_02 = new S009
                {
                    MessageType_01 = "MBEG",
                    MessageVersionNumber_02 = "15",
                    MessageReleaseNumber_03 = "000",
                    ControllingAgencyCoded_04 = "00"
                }
            },
            FKT = BuildFktFromData(data),
            INV = BuildInvFromData(data),
            NAD = BuildNadFromData(data)
        };

        // Free text under TXT_01 is split into segments of at most 70 characters. For 150
        // characters i takes 0, 70 and 140, giving lengths 70, 70 and 10. Empty or missing text
        // leaves TXTs unset.
        data.TryGetValue("TXT_01", out var txt);
        if (string.IsNullOrEmpty(txt))
        {
            return mbsg;
        }

        mbsg.TXTs = new List<TXT>();

        for (var i = 0; i < txt.Length; i += 70)
        {
            var txtSeg = new TXT();
            var length = Math.Min(70, txt.Length - i);

            txtSeg.Klartext_01 = txt.Substring(i, length);
            mbsg.TXTs.Add(txtSeg);
        }

        return mbsg;
    }

    /// <summary>
    /// Builds an MBEG for one case. It looks up the case by hospital case id and complaint id, then
    /// the matching Faelle row by admission number and import case number, then the receiver IK. A
    /// missing row or IK returns (null, empty). Any exception, including a null txt, is logged and
    /// also gives (null, empty).
    /// </summary>
    public static async Task<(MBEG? message, string fileName)> BuildMbegMessage(int messageId, int? healthInsuranceId,
        string caseIdHospital, string complaintId, string txt, IXROVOAppDbContext db, ILogger logger)
    {
        try
        {
            var message = new MBEG();

            ArgumentNullException.ThrowIfNull(db.tEvraraCase);

            // ComplaintID is compared in its ToString form, so complaintId must match that text
            // exactly.
            var tEvraraCase = await db.tEvraraCase
                .FirstOrDefaultAsync(c => c.CaseIDHospital == caseIdHospital && c.ComplaintID.ToString() == complaintId)
                .ConfigureAwait(false);

            if (tEvraraCase == null)
            {
                return (null, string.Empty);
            }

            ArgumentNullException.ThrowIfNull(db.Faelle);

            var case301 = await db.Faelle.FirstOrDefaultAsync(c => c.Aufnahmenr == caseIdHospital && c.Fallnr == tEvraraCase.CaseIDImport).ConfigureAwait(false);

            if (case301 == null)
            {
                return (null, string.Empty);
            }

            string? healthInsuranceIk = null;

            ArgumentNullException.ThrowIfNull(db.tEvraraHealthInsurance);

            var insurance = await db.tEvraraHealthInsurance.FirstOrDefaultAsync(h => h.HealthInsuranceID == healthInsuranceId).ConfigureAwait(false);
            healthInsuranceIk = insurance?.IK;

            // The case mapping gives the receiver IK when the insurer or its IK is missing.
            if (insurance?.IK == null)
            {
                ArgumentNullException.ThrowIfNull(db.tEvraraCaseInsuranceMapping);
                var mapping = await db.tEvraraCaseInsuranceMapping.FirstOrDefaultAsync(c => c.FallNr == case301.Fallnr)
                    .ConfigureAwait(false);
                healthInsuranceIk = mapping?.ZielIK;

                if (string.IsNullOrEmpty(healthInsuranceIk))
                {
                    return (null, string.Empty);
                }
            }

            message.UNH = new UNH
            {
                MessageReferenceNumber_01 = "00001",
                MessageIdentifier_02 = new S009
                {
                    MessageType_01 = "MBEG",
                    MessageVersionNumber_02 = "15",
                    MessageReleaseNumber_03 = "000",
                    ControllingAgencyCoded_04 = "00"
                }
            };
            // "01" goes into the running business-case number, and isMbeg selects processing flag
            // "10".
            message.FKT = BuildFktSegment(case301, "01", healthInsuranceIk, true);
            message.INV = BuildInvSegment(case301);
            message.NAD = BuildNadSegment(case301);

            // Unlike BuildMbegFromData, TXTs is set even when txt is empty, giving an empty list.
            message.TXTs = new List<TXT>();

            for (var i = 0; i < txt.Length; i += 70)
            {
                var txtSeg = new TXT();
                var length = Math.Min(70, txt.Length - i);

                txtSeg.Klartext_01 = txt.Substring(i, length);
                message.TXTs.Add(txtSeg);
            }

            // The file name uses the case's Fallnr and the caller's messageId.
            var fileName = BuildFileName("MBEG", case301.Fallnr, messageId);

            return (message, fileName);
        }
        catch (Exception e)
        {
            logger.LogCritical(e, "Error building MBEG message. MessageId: {MessageId}", messageId);
            return (null, string.Empty);
        }
    }

    /// <summary>
    /// Builds an INKA from the KAIN_INKA_Kopf row with the given NachrNr. It resolves the receiver
    /// IK like BuildMbegMessage, then loads the case by Fallnr and adds one PVV group per PVV row.
    /// Every failure is logged and returns (null, empty).
    /// </summary>
    public static async Task<(INKA? message, string fileName)> BuildInkaMessage(int nachrNr, int? healthInsurance, IXROVOAppDbContext db, ILogger logger, PerformContext? context = null)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(db.KAIN_INKA_Kopf, nameof(db.KAIN_INKA_Kopf));
            var inka = await db.KAIN_INKA_Kopf.FirstOrDefaultAsync(i => i.NachrNr == nachrNr).ConfigureAwait(false);

            if (inka == null)
            {
                logger.LogWarning("INKA message not found. MessageId: {NachrNr}", nachrNr);
                return (null, string.Empty);
            }

            string? healthInsuranceIk = null;

            ArgumentNullException.ThrowIfNull(db.tEvraraHealthInsurance, nameof(db.tEvraraHealthInsurance));
            // The assignment inside the condition keeps the insurer's IK when found. A null id or
            // a missing IK leads to the case-mapping fallback below.
            if (healthInsurance == null || (healthInsuranceIk = (await db.tEvraraHealthInsurance.FirstOrDefaultAsync(h => h.HealthInsuranceID == healthInsurance).ConfigureAwait(false))?.IK) == null)
            {
                logger.LogWarning("HealthInsurance not found. HealthInsuranceId: {HealthInsuranceId}", healthInsurance);
                ArgumentNullException.ThrowIfNull(db.tEvraraCaseInsuranceMapping, nameof(db.tEvraraCaseInsuranceMapping));
                var mapping = await db.tEvraraCaseInsuranceMapping
                    .FirstOrDefaultAsync(c => c.FallNr == inka.Fallnr).ConfigureAwait(false);
                healthInsuranceIk = mapping?.ZielIK;

                if (string.IsNullOrEmpty(healthInsuranceIk))
                {
                    logger.LogWarning("HealthInsuranceIk not found. HealthInsuranceId: {HealthInsuranceId}", healthInsurance);
                    return (null, string.Empty);
                }
            }

            ArgumentNullException.ThrowIfNull(db.Faelle);

            var case301 = await db.Faelle.FirstOrDefaultAsync(c => c.Fallnr == inka.Fallnr).ConfigureAwait(false);

            if (case301 == null)
            {
                logger.LogWarning("Case301 not found. CaseId: {CaseId}", inka.Fallnr);
                return (null, string.Empty);
            }

            var message = new INKA();

            message.UNH = new UNH
            {
                MessageReferenceNumber_01 = "00001",
                MessageIdentifier_02 = new S009
                {
                    MessageType_01 = "INKA",
                    MessageVersionNumber_02 = "15",
                    MessageReleaseNumber_03 = "000",
                    ControllingAgencyCoded_04 = "00"
                }
            };

            // LfdNrGfall becomes the running business-case number, and processing flag "75" is
            // used.
            message.FKT = BuildFktSegment(case301, inka.LfdNrGfall, healthInsuranceIk);
            message.INV = BuildInvSegment(case301);
            message.NAD = BuildNadSegment(case301);

            logger.LogInformation("Building INKA message. MessageId: {NachrNr}", inka.NachrNr);

            // BuildPvvSegment is a lazy iterator; AddRange runs its queries here, inside the try,
            // so its exceptions are logged and return (null, empty).
            message.PVVs.AddRange(BuildPvvSegment(db, inka));

            var fileName = BuildFileName("INKA", case301.Fallnr, inka.NachrNr);

            logger.LogInformation("INKA message built. MessageId: {NachrNr}", inka.NachrNr);

            return (message, fileName);
        }
        catch (Exception e)
        {
            logger.LogCritical(e, "Error building INKA message. MessageId: {NachrNr}", nachrNr);
            return (null, string.Empty);
        }
    }

    /// <summary>
    /// Yields one PVV group per PVV row of the message. Each group carries trimmed Info and invoice
    /// number, the invoice date as yyyyMMdd, and the PVT rows with the same NachrNr and PvvNr. A
    /// null Info or invoice number throws.
    /// </summary>
    private static IEnumerable<PVV_PVT_Group> BuildPvvSegment(IXROVOAppDbContext db, KAIN_INKA_Kopf inka)
    {
        ArgumentNullException.ThrowIfNull(db.KAIN_INKA_PVV);
        ArgumentNullException.ThrowIfNull(db.KAIN_INKA_PVT);

        var pvvSegments =
            db.KAIN_INKA_PVV.Where(p => p.NachrNr == inka.NachrNr);
        foreach (var pvv in pvvSegments)
        {
            ArgumentNullException.ThrowIfNull(pvv.Info);
            ArgumentNullException.ThrowIfNull(pvv.RechnungsNr);
            // A null ReDatum becomes DateTime's default and is written as "00010101".
            yield return PVV_PVT_Group.Create(pvv.Info.Trim(), pvv.RechnungsNr.Trim(), pvv.ReDatum.GetValueOrDefault().ToString("yyyyMMdd"),
                PVT.Create(db.KAIN_INKA_PVT.Where(p => p.NachrNr == inka.NachrNr && p.PvvNr == pvv.PvvNr)));
        }
    }


    /// <summary>
    /// The sender IK comes from the case's IKZnr and the receiver IK from the resolved insurer. A
    /// null IK becomes an empty field.
    /// </summary>
    private static FKT BuildFktSegment(Faelle case301, string nr, string? insuranceIk, bool isMbeg = false)
    {
        return new FKT
        {
            Verarbeitungskennzeichen_01 = isMbeg ? "10" : "75",
            LaufendeNummerGeschaeftsvorfall_02 = SafeTrim(nr),
            IkAbsender_03 = SafeTrim(case301.IKZnr),
            IkEmpfaenger_04 = SafeTrim(insuranceIk)
        };
    }


    /// <summary>
    /// Maps insurance number, card validity, insured status and case number from the case row, all
    /// trimmed.
    /// </summary>
    private static INV BuildInvSegment(Faelle case301)
    {
        var inv = new INV
        {
            KrankenversichertenNr_01 = SafeTrim(case301.VersichNr),
            GueltigkeitVersichertenkarte_05 = SafeTrim(case301.CardBis)
        };

        var versichStatus = SafeTrim(case301.VersichStatus);
        // Only the first character of the status is kept, e.g. "1 " becomes "1". Empty stays
        // empty.
        inv.Versichertenart_02 = versichStatus.Length > 0 ? versichStatus[..1] : string.Empty;
        var aufnr = SafeTrim(case301.Aufnahmenr);

        // One trailing G or P is cut from the admission number, e.g. "12345G" becomes "12345".
        // Only the last character is checked.
        if (aufnr.EndsWith('G') || aufnr.EndsWith('P'))
        {
            aufnr = aufnr[..^1];
        }
        inv.FallNummer_06 = aufnr;

        return inv;
    }


    private static NAD BuildNadSegment(Faelle case301)
    {
        var nad = new NAD
        {
            Name_01 = SafeTrim(case301.Nachname),
            Vorname_02 = SafeTrim(case301.Vorname)
        };

        // A missing gender becomes "x", and any value is lowercased, e.g. "M" becomes "m".
        nad.Geschlecht_03 = SafeTrim(case301.Geschlecht?.ToLowerInvariant() ?? "x");

        var geburtsdatum = case301.GeburtDat;
        // A missing birth date gives an empty field instead of a formatted date.
        nad.Geburtsdatum_04 = geburtsdatum?.ToString("yyyyMMdd") ?? string.Empty;

        return nad;
    }

    /// <summary>
    /// Null, empty and whitespace-only input all give an empty string, so segment fields are never
    /// null.
    /// </summary>
    private static string SafeTrim(string? txt)
    {
        return !string.IsNullOrEmpty(txt) ? txt.Trim() : string.Empty;
    }

    /// <summary>
    /// Copies FKT_01 to FKT_04 as they are, with no trimming.
    /// </summary>
    private static FKT BuildFktFromData(IReadOnlyDictionary<string, string> data)
    {
        var fkt = new FKT
        {
            Verarbeitungskennzeichen_01 = GetValue(data, "FKT_01"),
            LaufendeNummerGeschaeftsvorfall_02 = GetValue(data, "FKT_02"),
            IkAbsender_03 = GetValue(data, "FKT_03"),
            IkEmpfaenger_04 = GetValue(data, "FKT_04")
        };
        return fkt;
    }

    /// <summary>
    /// Copies INV_01 to INV_10 as they are, into the ten INV fields in order.
    /// </summary>
    private static INV BuildInvFromData(IReadOnlyDictionary<string, string> data)
    {
        var inv = new INV
        {
            KrankenversichertenNr_01 = GetValue(data, "INV_01"),
            Versichertenart_02 = GetValue(data, "INV_02"),
            BesondererPersonenkreis_03 = GetValue(data, "INV_03"),
            DMP_Teilnahme_04 = GetValue(data, "INV_04"),
            GueltigkeitVersichertenkarte_05 = GetValue(data, "INV_05"),
            FallNummer_06 = GetValue(data, "INV_06"),
            FallNummerKrankenkasse_07 = GetValue(data, "INV_07"),
            AktenzeichenKrankenkasse_08 = GetValue(data, "INV_08"),
            BeginnsVersicherungsschutzes_09 = GetValue(data, "INV_09"),
            Vertragskennzeichen_10 = GetValue(data, "INV_10")
        };
        return inv;
    }

    /// <summary>
    /// NAD_03 is lowercased and NAD_04 is reformatted through GetDateTimeValue. All other NAD keys
    /// are copied as they are.
    /// </summary>
    private static NAD BuildNadFromData(IReadOnlyDictionary<string, string> data)
    {
        var nad = new NAD
        {
            Name_01 = GetValue(data, "NAD_01"),
            Vorname_02 = GetValue(data, "NAD_02"),
            Geschlecht_03 = GetValue(data, "NAD_03").ToLowerInvariant(),
            Geburtsdatum_04 = GetDateTimeValue(data, "NAD_04"),
            Strasse_05 = GetValue(data, "NAD_05"),
            Postleitzahl_06 = GetValue(data, "NAD_06"),
            Wohnort_07 = GetValue(data, "NAD_07"),
            Titel_08 = GetValue(data, "NAD_08"),
            InternationalesLaenderkennzeichen_09 = GetValue(data, "NAD_09"),
            Namenszusatz_10 = GetValue(data, "NAD_10"),
            Vorsatzwort_11 = GetValue(data, "NAD_11"),
            Anschriftenzusatz_12 = GetValue(data, "NAD_12")
        };
        return nad;
    }

    /// <summary>
    /// Parses with the current culture and writes yyyyMMdd, e.g. "2001-03-04" gives "20010304". A
    /// missing, empty or unparsable value gives an empty string.
    /// </summary>
    private static string GetDateTimeValue(IReadOnlyDictionary<string, string> data, string key)
    {
        if (!data.TryGetValue(key, out var t))
        {
            return string.Empty;
        }

        if (string.IsNullOrEmpty(t))
        {
            return string.Empty;
        }

        return !DateTime.TryParse(t, out var dateTime) ? string.Empty : dateTime.ToString("yyyyMMdd");
    }

    /// <summary>
    /// A missing key or a null value both give an empty string.
    /// </summary>
    private static string GetValue(IReadOnlyDictionary<string, string> data, string key)
    {
        return !data.TryGetValue(key, out var t) ? string.Empty : t ?? string.Empty;
    }

    /// <summary>
    /// Tries each candidate in order and takes the first whose decoded text has no U+FFFD and
    /// contains an ASCII letter. Latin-1 maps every byte to a character, so it wins for any file
    /// that contains a letter. Encoding.Default, UTF-8 on .NET Core, is the final fallback. The
    /// whole file is read into memory.
    /// </summary>
    private static Encoding DetectEncoding(string file)
    {
        var encodings = new[] { Encoding.Latin1, Encoding.UTF8, Encoding.Unicode, Encoding.Default };
        var fileBytes = File.ReadAllBytes(file);

        var regex = MyRegex();

        foreach (var encoding in encodings)
        {
            var text = encoding.GetString(fileBytes);
            var hasInvalidCharacters = text.Contains("�");
            var hasValidCharacters = regex.IsMatch(text);

            if (!hasInvalidCharacters && hasValidCharacters)
            {
                return encoding;
            }
        }

        return Encoding.Default;
    }

    /// <summary>
    /// The seek is needed because writing left the position at the end, and reading from there
    /// would give an empty string.
    /// </summary>
    private static string LoadToString(Stream stream, Encoding encoding)
    {
        stream.Seek(0, SeekOrigin.Begin);
        using var reader = new StreamReader(stream, encoding);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Pattern is
    /// KRH3MMDKM_&lt;type&gt;_&lt;yyyyMMddHHmmss&gt;_&lt;messageNo&gt;_&lt;caseIdImport&gt;. For
    /// ("INKA", 42, 7) it ends in _7_42, so the message number comes before the case id despite the
    /// parameter order. Local time is used with second precision, so the same arguments within one
    /// second give the same name.
    /// </summary>
    public static string BuildFileName(string messageType, int caseIdImport, int messageNo)
    {
        var t = DateTime.Now.ToString("yyyyMMddHHmmss");
        return "KRH3MMDKM_" + messageType + "_" + t + $"_{messageNo}_{caseIdImport}";
    }

    /// <summary>
    /// Matches one or more ASCII letters. DetectEncoding uses it to reject decodings that contain
    /// no letters.
    /// </summary>
    [GeneratedRegex(@"[a-zA-Z]+")]
    private static partial Regex MyRegex();
}
