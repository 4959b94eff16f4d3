/*
 * Receives a batch of L&E documents over HTTP and works through them one at a time. For each
 * document it derives the answer date, the process number and the complaint number, then inserts
 * or updates its stored row through AddDocument and UpdateDocument. It also stores a separate row
 * for an attached file when the main row is not yet filed. A failure on one document is caught,
 * its row is marked with upload state "e", and the loop moves on. A private async iterator streams
 * the deadlines of LE-type processes for one hospital case number.
 */
#nullable enable annotations
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Serilog.Context;

namespace Torrador.FileTransfer.Service.Worker.Controller;

public partial class LePortalController : BaseController
{
    /// <summary>
    /// Upload L&E Document
    /// </summary>
    /// <param name="documents"></param>
    /// <param name="uploadingUserId"></param>
    /// <returns>Success flag</returns>
    [HttpPost]
    [Route("UploadLeDokument")]
    public async Task<bool> UploadLeDokument(
        [FromBody] IList<LeDocument> documents,
        [FromHeader] int uploadingUserId
    )
    {
        // Every log entry written while this scope is alive carries the controller name and
        // tenant, and the property is removed when the method returns.
        using var instance = LogContext.PushProperty("Instance", $"{this.GetType().Name}_{DbTenant}");
        _logger?.LogRequest($"Upload {documents.Count} LE documents");
        // Without a connection nothing is read or written, and this is the only path that returns
        // false.
        if(!InitializeDatabaseConnection())
        {
            return false;
        }

        logger?.LogInformation($"passed User-id {uploadingUserId}");
        // This first pass only logs and leaves the documents unchanged.
        foreach(var document in documents)
        {
            logger?.LogInformation($"{document.KhFallNr} male {document.GeschlechtKennung} age {document.PValGebJahr}");
            logger?.LogInformation($"document {document.dateiName} with references {document.references}");
        }
        // Changes already pending in the context are written here, before any per-document work
        // starts.
        Database.SaveChanges();
        foreach(var document in documents)
        {

            try
            {
                // A stored row matches only on both case number and file name, so the same file
                // name under another case counts as a different document.
                var leDocument = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.khFallNr == document.KhFallNr && d.DateiName == document.dateiName).ConfigureAwait(false);
                var leFile = await Database.tEvraraLEDocumentDescription.FirstOrDefaultAsync(d => d.DateiName == document.dateiName).ConfigureAwait(false);

                #region Übernahme Status und Datum in L&E Kopfdaten

                // A checked document gets the server's local time as its answer date unless the
                // caller already supplied one.
                if(document.DokumentStatus == TaskStateLe.Checked && document.beantwortet is null)
                {
                    document.beantwortet = DateTime.Now;
                }
                #endregion

                #region Ist Wiederholungsbegutachtung? Wenn ja, dann bitte die Vorgangsnummer zurücksetzen, der Rest wird nachfolgend übernommen.
                // Repetition reviews take the highest stored process number for this case, so
                // stored numbers 2 and 5 give 5. With no stored process, the incoming number is
                // kept.
                if(document.FallArtKennung == CaseType.RepetitionReviewLe.Value())
                {
                    // bitte die letzte Vorgangsnummer verwenden falls der WCF Webserver die aktuelle Vorgangsnummer mit WH befüllt hat
                    var originalVorgangsnummer = await Database.tEvraraLEProcess.Where(p => p.KhFallNr == document.KhFallNr)
                        .OrderByDescending(p => p.VorgangsNummer)
                        .FirstOrDefaultAsync()
                        .ConfigureAwait(false);
                    if(originalVorgangsnummer is not null)
                    {
                        document.evraraNummer = originalVorgangsnummer.VorgangsNummer;
                    }
                }
                #endregion

                #region Beschwerde
                // if there is a complaint, we assume that this complaint is the actual process, we need to get the original complaint from the database and set the new complaint number to the original one, so that the complaint is not considered as a new process
                if (document.CaseType == CaseType.ComplaintLe.Value())
                {
                    // Complaint numbers count up per case: if the highest stored complaint is 3,
                    // this document gets 4, and with none it gets 1. The internal status "Be" is
                    // set in both cases.
                    var originalComplaintVorgangsnummer = await Database.tEvraraComplaint.Where(p => p.KhFallNr == document.KhFallNr)
                        .OrderByDescending(c => c.ComplaintNumber)
                        .FirstOrDefaultAsync()
                        .ConfigureAwait(false);
                    if(originalComplaintVorgangsnummer is not null)
                    {
                        document.beschwerdeNummer = originalComplaintVorgangsnummer.ComplaintNumber + 1;
                    }
                    else
                    {
                        document.beschwerdeNummer = 1;
                    }
                    document.DokumentInternerStatus = "Be";
                    logger?.LogInformation($"Setting NEW Complaint-Number [{document.beschwerdeNummer}]");
                }
                #endregion

                // Either condition leads to an insert, so a document flagged as new is inserted
                // even when a matching row already exists.
                if(document.isNew || leDocument is null)
                {
                    await AddDocument(document).ConfigureAwait(false);

                    if(leDocument is null)
                    {
                        // The row is read again after the insert so that the later steps see its
                        // InsertedBy and Filed values.
                        leDocument = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.khFallNr == document.KhFallNr && d.DateiName == document.dateiName).ConfigureAwait(false);
                    }
                }
                else
                {
                    await UpdateDocument(document).ConfigureAwait(false);
                }

                // The inserting user of the stored row is passed on, or 111130 when no row was
                // found.
                var lastProcess = await GetLastProcess(document, (int?)leDocument?.InsertedBy ?? 111130).ConfigureAwait(false);

                #region Anhang hochladen, falls die Datei 2-teilig ist
                // Comparing with false keeps both a missing row (null) and an already filed row
                // out of this branch.
                if(leDocument?.Filed == false && document.AnhangLeInformation is not null)
                {
                    // The attachment is stored as its own row, keyed by the same case number and
                    // the attachment's file name, and is created only when no such row exists.
                    if((await Database.tEvraraLEDocumentData.Where(d => d.khFallNr == document.KhFallNr && d.DateiName == document.AnhangLeInformation.DateiName).FirstOrDefaultAsync().ConfigureAwait(false)) == null)
                    {
                        // The attachment copies the case, patient, status and date fields from the
                        // main document. It takes its file name, size, MIME type, link, delta and
                        // internal id from the attachment information.
                        var document2 = new LeDocument
                        {
                            dateiName = document.AnhangLeInformation.DateiName,
                            DateiGre = document.AnhangLeInformation.DateiGre,
                            MimeTyp = document.AnhangLeInformation.MimeTyp,
                            FremdSystemLink = document.AnhangLeInformation.FremdSystemLink,
                            HistDelta = document.AnhangLeInformation.HistDelta,
                            GeschlechtKennung = document.GeschlechtKennung,
                            PValGebJahr = document.PValGebJahr,
                            bereitstellung = document.bereitstellung,
                            voraussichtlicheFallendedatum = document.voraussichtlicheFallendedatum,
                            DokumentInterneID = document.AnhangLeInformation.DokumentInterneID,
                            language = document.language,
                            DokumentStatus = document.DokumentStatus,
                            DokumentInternerStatus = document.DokumentInternerStatus,
                            references = document.references,
                            KhFallNr = document.KhFallNr,
                            AnhangZuKhFallNr = document.AnhangZuKhFallNr,
                            isNew = false,
                            beantwortet = document.beantwortet,
                            Filed = false,
                            FileType = FileClassificationType.Document.ToString()
                        };

                        // The row is inserted unfiled and then updated with Filed set to true, so
                        // the stored attachment ends up filed.
                        await AddDocument(document2).ConfigureAwait(false);
                        document2.Filed = true;
                        await UpdateDocument(document2).ConfigureAwait(false);
                    }
                    else
                    {
                        // When the attachment row already exists, the main document is updated
                        // again instead.
                        await UpdateDocument(document).ConfigureAwait(false);
                    }
                }
                #endregion
            }
            catch(Exception e)
            {
                // Errors are handled per document, and the loop continues with the next one.
                logger?.LogError($"Case with DokumentId [{document.DokumentInterneID}] had an error (no retries available at the moment).", e);
                logger?.LogInformation($"Marking case as [e] in EVRARA database.");
                try
                {
                    // This lookup matches on DokumenteInterneId and file name rather than on the
                    // case number used above.
                    var doc = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DokumenteInterneId == document.DokumenteInterneId && d.DateiName == document.dateiName).ConfigureAwait(false);
                    if(doc is null)
                    {
                        // A document that was never stored is inserted first, so the error state
                        // has a row to be written to.
                        await AddDocument(document).ConfigureAwait(false);
                        doc = await Database.tEvraraLEDocumentData.FirstOrDefaultAsync(d => d.DokumenteInterneId == document.DokumenteInterneId && d.DateiName == document.dateiName).ConfigureAwait(false);
                    }
                    // The null-forgiving operator relies on the re-query finding the row; if it
                    // does not, the exception goes to the inner handler.
                    doc!.UploadState = "e";
                    logger?.LogInformation($"Marked case as [e] in EVRARA database.");
                    await Database.SaveChangesAsync().ConfigureAwait(false);
                    logger?.LogInformation($"Saved 'e' state to database.");
                }
                catch(Exception e2)
                {
                    // A failure while writing the error state is only logged, so it does not stop
                    // the batch.
                    logger?.LogError($"Case with DokumentId [{document.DokumentInterneID}] had an error (no retries available at the moment).", e2);
                }
            }
        }
        // This returns true even when some documents failed, because each document's failure is
        // recorded in its UploadState.
        return true;
    }

    /// <summary>
    /// Marked so that MVC does not expose this private helper as an action.
    /// </summary>
    [NonAction]
    private async IAsyncEnumerable<(DateTime? processDeadline, string caseId)> GetLeProcessDeadlines(string? caseIdHospital)
    {
        using var instance = LogContext.PushProperty("Instance", $"{this.GetType().Name}_{DbTenant}");
        if(!InitializeDatabaseConnection())
        {
            yield break;
        }

        // Rows with a null or empty case number are filtered out, so a null or empty argument
        // yields nothing. All matching rows are loaded before the first item is yielded.
        var processes = await Database.tEvraraLEProcess.Where(p => !string.IsNullOrEmpty(p.KhFallNr) && p.KhFallNr == caseIdHospital && p.VorgangsTyp == VorgangsTyp.LE.Value()).ToListAsync().ConfigureAwait(false);
        foreach(var process in processes)
        {
            // The deadline is nullable and is passed through as stored.
            yield return (process.VorgangsFristEnde, process.KhFallNr);
        }
    }
}
