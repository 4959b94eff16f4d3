/*
 * Moves documents between local storage and QUAMERA for every tenant of one worker instance,
 * queued uploads first and then new downloads. Execute resolves the database context from the
 * scope created in the constructor, sets its connection string, and passes it to UploadFiles and
 * then DownloadFiles. Each of those builds a fresh QuameraManager per tenant and works only with
 * tenants that authenticate. Uploads take rows with Status "queue" and Direction "upload",
 * decompress the stored file and send it. Downloads keep documents not yet recorded whose AUFN_NR
 * matches a complaint, store them compressed and record them with Status "done".
 */
using Hangfire.Server;

using Torrador.IXROVO.Common.Helper;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;

using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.Helper;
using Torrador.FileTransfer.Service.Common.Interfaces;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.QUAMERA.Lib;
using System.Threading.Tasks;

using FileHelper = Torrador.FileTransfer.Service.Common.Helper.FileHelper;
using IxrovoFileHelper = Torrador.IXROVO.Common.Helper.FileHelper;

namespace Torrador.FileTransfer.Service.Common.ScopedServices;

/// <summary>
/// For each tenant of a worker instance, uploads queued documents to QUAMERA and downloads new ones
/// that belong to known complaints. The database context comes from the scope created in the
/// constructor.
/// </summary>
public sealed class QuameraService : IQuameraService
{
	/// <summary>
	/// Set by Dispose(bool), so repeated Dispose calls return early.
	/// </summary>
	private bool _disposedValue;

	/// <summary>
	/// Execute overwrites _config, _logger and _instanceName on every call, so DownloadFiles builds
	/// its temp path from the latest call's values.
	/// </summary>
	private WorkerConfiguration _config;
	private readonly IServiceScope _scope;
	private ILogger _logger;
	private string _instanceName;

	public QuameraService(IServiceProvider serviceProvider, WorkerConfiguration config, ILogger logger, string instanceName)
	{
		_config = config;
		_logger = logger;
		_instanceName = instanceName;
		// Created once per instance; every Execute resolves IXROVOAppDbContext from this same
		// scope.
		_scope = serviceProvider.CreateScope();
	}

	/// <summary>
	/// Upload runs before download. Any exception that escapes, including a tenant without
	/// QUAMERAConfig, is logged here and ends the whole run.
	/// </summary>
	public async Task Execute(PerformContext context, WorkerConfiguration configuration, string connectionString, string instanceName, ILogger logger, CancellationToken stoppingToken)
	{
		_config = configuration;
		_instanceName = instanceName;
		_logger = logger;

		LogVerbose("Starting QUAMERAService");

		try
		{
			await using var database = _scope.ServiceProvider.GetRequiredService<IXROVOAppDbContext>().AsAsyncDisposable(out var ixrovo).ConfigureAwait(false);

			// Must be set before UploadFiles and DownloadFiles run their queries.
			ixrovo.InstanceConnectionString = connectionString;

			await UploadFiles(ixrovo, configuration, instanceName, stoppingToken).ConfigureAwait(false);
			await DownloadFiles(ixrovo, configuration, instanceName, stoppingToken).ConfigureAwait(false);
		}
		catch (Exception ex)
		{
			LogError(ex, "An exception occurred during QUAMERAService.");
		}

		LogDebug("QUAMERAService finished.");
	}

	private async Task DownloadFiles(IXROVOAppDbContext database, WorkerConfiguration configuration, string instanceName, CancellationToken stoppingToken)
	{
		var tenants = configuration.GetTenants(instanceName, _logger);

		if (tenants is null)
		{
			return;
		}

		foreach (var tenant in tenants)
		{
			var config = tenant.QUAMERAConfig;
			ArgumentNullException.ThrowIfNull(config, nameof(config));
			var quameraManager = new QuameraManager(config.Url, config.Username, config.Password);

			// A tenant that fails authentication is skipped without a log entry.
			if (await quameraManager.AuthenticateAsync().ConfigureAwait(false))
			{
				var storagePath = Path.Combine(config.StoragePath, Constants.QUAMERA.Downloaded);

				if (!Directory.Exists(storagePath))
				{
					Directory.CreateDirectory(storagePath);

					// The delay observes stoppingToken; a cancellation throws here and ends the
					// run through Execute's catch.
					await Task.Delay(500, stoppingToken).ConfigureAwait(false);
				}

				// Raw downloads land here first, then are compressed into storagePath.
				var tmpPath = Path.Combine(_config.TempDirectory, "Downloaded", _instanceName);

				// A null list skips the rest of this tenant.
				var docIDs = await quameraManager.DownloadFiles().ConfigureAwait(false);

				if (docIDs is null)
				{
					continue;
				}

				foreach (var docData in docIDs)
				{
					// An NLFD already recorded in any direction or status is never downloaded
					// again.
					if (!await database.tEvraraQUAMERATransfer.AnyAsync(d => d.NLFD == docData.NLFD, stoppingToken).ConfigureAwait(false))
					{
						// Takes the first complaint whose CaseIDsHospital contains the document's
						// AUFN_NR; without one the document is skipped and checked again next run.
						var complaint = await database.tEvraraComplaint.FirstOrDefaultAsync(m => m.CaseIDsHospital.Contains(docData.AUFN_NR), stoppingToken).ConfigureAwait(false);

						if (complaint is not null)
						{
							LogVerbose("Downloading NLFD: {NLFD}", docData.NLFD);

							// A date the current culture cannot parse is logged, and the document
							// is checked again on the next run.
							if (!DateTime.TryParse(docData.DOKERDATUM, out var creationDate))
							{
								LogError("Unable to parse document date for NLFD: {NLFD}", docData.NLFD);

								continue;
							}

							var transfer = new tEvraraQUAMERATransfer
							{
								NLFD = docData.NLFD,
								PAT_NR = docData.PAT_NR,
								DOCUMENTCREATIONDATE = creationDate,
								DOCUMENTCREATOR = "6",
								ABT = docData.DOKABT,
								DNUMMER = docData.DOKID,
								AUFN_NR = docData.AUFN_NR,
								Status = "queue",
								Direction = "download",
								tEvraraDocument = new tEvraraDocument
								{
									Description = docData.DOKBEZLANG,
									FolderID = 16,
									AttachedBy = 6,
									IsQUAMERA = true,
									tEvraraComplaint = complaint
								}
							};

							// AttachedOn copies the parsed QUAMERA creation date, not the download
							// time.
							transfer.tEvraraDocument.AttachedOn = transfer.DOCUMENTCREATIONDATE;
							transfer.tEvraraDocument.CaseIdHospital = docData.AUFN_NR;

							try
							{
								var (data, docName) = await quameraManager.DownloadDocument(transfer.NLFD).ConfigureAwait(false);

								// With null data nothing is saved, so the same NLFD is tried again
								// on the next run.
								if (data is not null)
								{
									await using (data)
									{
										// The same name is used in the temp folder and in storage.
										var fileName = FileHelper.GetEncryptedQuameraFileName(docData.NLFD, false);
										var filePath = Path.Combine(storagePath, fileName);
										var tmpFilePath = Path.Combine(tmpPath, fileName);

										// CompressFile writes the stored file from the temp copy,
										// so the temp write must finish first.
										await IxrovoFileHelper.SaveToDisk(tmpFilePath, data, stoppingToken).ConfigureAwait(false);

										FileHelper.CompressFile(tmpFilePath, docData.NLFD, filePath, true);

										// DataSize is the length of the downloaded stream, while
										// MD5Hash is computed over the compressed file on disk.
										transfer.tEvraraDocument.DataSize = (int?)data.Length;
										transfer.Status = "done";
										transfer.tEvraraDocument.MD5Hash = IxrovoFileHelper.HashFile(filePath);
										transfer.tEvraraDocument.DocumentPath = filePath;
										transfer.tEvraraDocument.IsCompressed = true;
										transfer.tEvraraDocument.Name = docName;

										// Each document is saved on its own, so one that fails
										// later does not undo earlier ones.
										await database.tEvraraQUAMERATransfer.AddAsync(transfer, stoppingToken).ConfigureAwait(false);
										await database.SaveChangesAsync(stoppingToken).ConfigureAwait(false);
									}
								}
							}
							catch (Exception ex)
							{
								// Errors are logged per document and the loop goes on with the
								// next one.
								_logger.LogError(ex, "Unable to download document {DocID}", docData.NLFD);
							}
						}
					}
				}
			}
		}
	}

	private async Task UploadFiles(IXROVOAppDbContext database, WorkerConfiguration configuration, string instanceName, CancellationToken stoppingToken)
	{
		var tenants = configuration.GetTenants(instanceName, _logger);

		if (tenants is null)
		{
			return;
		}

		foreach (var tenant in tenants)
		{
			var config = tenant.QUAMERAConfig;
			ArgumentNullException.ThrowIfNull(config, nameof(config));

			var quameraManager = new QuameraManager(config.Url, config.Username, config.Password);

			if (await quameraManager.AuthenticateAsync())
			{
				// The query has no tenant filter. Rows marked "done" by one tenant no longer match
				// for the next tenant.
				await foreach (var transfer in database.tEvraraQUAMERATransfer.Where(t => t.Status == "queue" && t.Direction == "upload").AsAsyncEnumerable().WithCancellation(stoppingToken))
				{
					if (transfer.tEvraraDocument == null)
					{
						// A missing document is logged with DocumentID, or 0 when that is null.
						LogError("Unable to upload file (DocumentID): {documentId}", transfer.DocumentID ?? 0);

						continue;
					}

					if (!transfer.tEvraraDocument.DocumentPath.IsValidPath())
					{
						LogError("Unable to upload file (invalid path): {DocumentPath}", transfer.tEvraraDocument.DocumentPath);

						continue;
					}

					if (!File.Exists(transfer.tEvraraDocument.DocumentPath))
					{
						LogError("Unable to upload file does not exists: {DocumentPath}", transfer.tEvraraDocument.DocumentPath);

						continue;
					}

					Stream? fileStream = null;

					// Only the first stream that DecompressFiles yields is uploaded.
					await foreach (var stream in FileHelper.DecompressFiles(transfer.tEvraraDocument.DocumentPath, transfer.AUFN_NR, _logger, configuration.TempDirectory).WithCancellation(stoppingToken))
					{
						fileStream = stream;
						break;
					}

					if (fileStream == null)
					{
						LogError("Unable to upload file decompress stream is null: {DocumentPath}", transfer.tEvraraDocument.DocumentPath);

						continue;
					}

					// Disposes the stream at the end of this iteration whether or not the upload
					// succeeds.
					await using var decompressedStream = fileStream;

					LogVerbose("Uploading file: {name}", transfer.tEvraraDocument.Name);

					// On a false result the row stays "queue" and is retried on the next run.
					if (await quameraManager.UploadDocument(transfer.tEvraraDocument.DocumentID, transfer.tEvraraDocument.Name, fileStream, transfer.DOCUMENTCREATIONDATE, transfer.PAT_NR, transfer.AUFN_NR, transfer.ABT, transfer.DNUMMER, transfer.DOCUMENTCREATOR, transfer.PATIENTARCHIV, transfer.OBJEKTARCHIV, stoppingToken).ConfigureAwait(false))
					{
						transfer.Status = "done";
						database.tEvraraQUAMERATransfer.Update(transfer);

						await database.SaveChangesAsync(stoppingToken).ConfigureAwait(false);

						fileStream = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// LogVerbose writes at Trace level and LogDebug at Information level.
	/// </summary>
	private void LogVerbose(string message, params object[] propertyValues) => _logger.LogTrace(message, propertyValues);

	private void LogError(string message, params object[] propertyValues) => _logger.LogError(message, propertyValues);

	private void LogError(Exception ex, string message, params object[] propertyValues) => _logger.LogError(ex, message, propertyValues);

	private void LogDebug(string message, params object[] propertyValues) => _logger.LogInformation(message, propertyValues);

	/// <summary>
	/// Only records disposal; the scope field is not touched here.
	/// </summary>
	private void Dispose(bool disposing)
	{
		if (_disposedValue)
		{
			return;
		}

		_disposedValue = true;
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
