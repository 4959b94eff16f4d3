/*
 * Wraps a QUAMERA web API for one set of credentials. AuthenticateAsync stores the returned user,
 * and each other method creates a fresh client per call and sets that user's Token as its bearer
 * token. AuthenticateAsync must therefore succeed first; otherwise CurrentUser is null and reading
 * its Token throws. UploadDocument sends a file and then attaches metadata keyed by the NLFD the
 * upload returns, while DownloadFiles lists document rows from a server view that DownloadDocument
 * can fetch by NLFD.
 */
using QUAMERA.AVP8.WebApiCore.Client;
using QUAMERA.AVP8.WebApiCore.Client.Contracts;
using QUAMERA.AVP8.WebApiCore.Client.Extensions;
using Torrador.IXROVO.Common.Helper;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.QUAMERA.Lib
{
    public class QuameraManager
    {
        public QuameraManager(string baseUrl, string username, string password)
        {
            this.BaseUrl = baseUrl;
            this.UserName = username;
            this.Password = password;
        }

        private string BaseUrl { get; }

        private string UserName { get; }

        /// <summary>
        /// Null until a login succeeds; a null authentication result clears it, but an exception in
        /// AuthenticateAsync leaves any earlier user in place.
        /// </summary>
        private User CurrentUser { get; set; }

        private string Password { get; }

        public async Task<bool> AuthenticateAsync()
        {
            try
            {
                var usersClient = new UsersClient(BaseUrl);
                var authModel = new AuthenticateModel()
                {
                    Username = this.UserName,
                    Password = this.Password,
                };

                // Any exception here, such as an HTTP or network error, is logged and reported as
                // false rather than thrown to the caller.
                var user = await usersClient.AuthenticateUserAsync(authModel);

                if (user != null)
                {
                    this.CurrentUser = user;

                    return true;
                }
                else
                {
                    this.CurrentUser = null;

                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An error occurred during authenticate QUAMERA user");

                return false;
            }
        }

        public async Task<bool> UploadDocument(int documentId, string fileName, Stream fileStream, DateTime creationDate, string patNr, string aufnNr, string abt, string dnummer, string documentCreator, bool patientenArchiv, bool objektArchiv, CancellationToken stoppingToken)
        {
            try
            {
                var documentClient = new DocumentClient(BaseUrl);
                // Without a prior successful login, CurrentUser is null and this throws; the catch
                // below turns that into a false result.
                documentClient.SetBearerToken(this.CurrentUser.Token);

                // The MIME type is chosen only from the extension: for "scan.pdf", the lookup gets
                // ".pdf".
                string contentType = FileHelper.GetMimeType(Path.GetExtension(fileName));

                var file = new FileParameter(fileStream, fileName, contentType);

                var res = await documentClient.UploadDocumentFromFSAsync(file, documentId.ToString(), stoppingToken);

                // The caller's stream is disposed on both non-exception return paths, so callers
                // must not reuse it after this method returns.
                if (res == null)
                {
                    fileStream.Dispose();

                    return false;
                }

                // The upload response supplies NLFD, which links this metadata to the stored file.
                var metadata = new DocumentMetadataModel()
                {
                    NLFD = res.NLFD,
                    PAT_NR = patNr,
                    AUFN_NR = aufnNr,
                    ABT = abt,
                    DNUMMER = dnummer,
                    DOCUMENTCREATIONDATE = creationDate,
                    DOCUMENTCREATOR = documentCreator,
                    PATIENTARCHIV = patientenArchiv ? "1" : "0",
                    OBJEKTARCHIV = objektArchiv ? "1" : "0",
                };

                // Metadata is sent in a second request because it needs the NLFD from the upload;
                // true means both requests completed without an exception.
                await documentClient.SetDocumentMetadataAsync(metadata);
                fileStream.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An error occurred during uploading document");

                return false;
            }
        }

        /// <summary>
        /// Unlike UploadDocument, this and DownloadDocument do not catch exceptions, so API and
        /// JSON errors reach the caller. A blank view response yields null, while "[]" yields an
        /// empty list.
        /// </summary>
        public async Task<IList<DocData>> DownloadFiles()
        {
            var viewDataRequestModel = new ViewDataRequestModel()
            {
                ViewName = "evrara_get_dok",
            };

            var viewClient = new ViewClient(BaseUrl);
            viewClient.SetBearerToken(CurrentUser.Token);

            string viewData = await viewClient.GetViewDataAsync(viewDataRequestModel);

            if (!string.IsNullOrWhiteSpace(viewData))
            {
                var documents = JsonConvert.DeserializeObject<IList<DocData>>(viewData);

                return documents;
            }

            return null;
        }

        public async Task<(MemoryStream fileStream, string fileName)> DownloadDocument(string nlfd)
        {
            var documentClient = new DocumentClient(BaseUrl);
            documentClient.SetBearerToken(CurrentUser.Token);

            var result = await documentClient.GetDocumentPDFByNLFDAsync(nlfd);

            if (result == null)
            {
                // Both tuple members are null when the server returns no result, so callers should
                // check fileStream before use.
                return (fileStream: null, fileName: null);
            }

            string contentType = result.GetContentType();
            // When the response carries no usable filename, the name "file" is used, without any
            // extension.
            string fileName = string.IsNullOrWhiteSpace(result.GetFilename()) ? "file" : result.GetFilename();

            return (fileStream: result.GetMemoryStream(), fileName);
        }
    }

    /// <summary>
    /// Row of the evrara_get_dok view; property names must match the JSON keys for deserialization,
    /// and all values stay strings, including dates.
    /// </summary>
    public class DocData
    {
        #region Public Properties

        public string ADATUM { get; set; }

        public string AUFN_NR { get; set; }

        public string DOKABT { get; set; }

        public string DOKBEZLANG { get; set; }

        public string DOKERDATUM { get; set; }

        public string DOKID { get; set; }

        public string EDATUM { get; set; }

        public string NLFD { get; set; }

        public string PAT_NR { get; set; }

        #endregion Public Properties
    }
}
