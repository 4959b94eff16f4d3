/*
 * Groups the fixed strings the service shares: file and directory names, extensions, status texts,
 * MIME types, an option key and process type codes. The nested static classes serve only as
 * groupings, so values are reached as Constants.Group.Name.
 */
namespace Torrador.FileTransfer.Service.Common
{
    public static class Constants
    {
        /// <summary>
        /// These are static string fields, not const, so unlike the const groups below they cannot
        /// be used as case labels or attribute arguments.
        /// </summary>
        public static class AppFiles
        {
            public static string DownloadErrors = "DownloadErrors.hlicservice";
            public static string NoDocsForResponseErrors = "NoDocsForResponseErrors.hlicservice";
            public static string NoProcessExportFound = "NoProcessExportFound.hlicservice";
            public static string ProcessExportArchived = "ProcessExportArchived.hlicservice";
            public static string ProcessExportDecryptErrors = "ProcessExportDecryptErrors.hlicservice";
        }

        public static class tEvraraOptionenOptionKeys
        {
            public static string DocumentSettingsElveriaTransferDirectory = "DOCUMENT_SETTINGS_ELVERIA_TRANSFER_DIRECTORY";
        }

        /// <summary>
        /// This class is separate from AppTempDirectories.QUAMERA below. It adds QUAMERATemp, uses
        /// Uploaded where that one uses Uploading, and holds static fields rather than const.
        /// </summary>
        public static class QUAMERA
        {
            public static string QUAMERATemp = "QUAMERA";
            public static string Downloaded = "Downloaded";
            public static string Uploaded = "Uploaded";
        }

        /// <summary>
        /// Subdirectory names below the working temp directory. The nested QUAMERA class repeats
        /// Downloaded and Uploading for the QUAMERA branch.
        /// </summary>
        public static class AppTempDirectories
        {
            public const string Responses = "Responses";
            public const string Downloaded = "Downloaded";
            public const string Uploading = "Uploading";
            public const string Exports = "Exports";
            public const string Errors = "Errors";

            public static class QUAMERA
            {
                public const string Downloaded = "Downloaded";
                public const string Uploading = "Uploading";
            }
        }

        public static class FileExtensions
        {
            /// <summary>
            /// Each extension starts with a dot, so it can be appended to a file name as it is.
            /// FTSdoc is all lowercase while DMIdoc keeps capitals, which matters in case-sensitive
            /// comparisons.
            /// </summary>
            public const string HlicDoc = ".hlicdoc";

            public const string HlicLeDtoResponse = ".hlicLeDtoResponse";
            public const string HlicDtoResponse = ".hlicDtoResponse";

            public const string DMIdoc = ".DMIdoc";
            public const string FTSdoc = ".ftsdoc";
        }

        public static class Filenames
        {
            /// <summary>
            /// This is a complete file name including its .pdf extension, not a name stem.
            /// </summary>
            public const string ACKNOWLEDGEMENT = "Dateiquittung.pdf";
        }

        public static class LePortalStatus
        {
            public const string Uploading = "UPLOADING";
            public const string Uploaded = "UPLOADED";
            public const string Downloaded = "DOWNLOADED";

            /// <summary>
            /// ErrorException holds the same text as
            /// ProcessResponseStates.BearbeitungsstatusErrorException, so statuses written with
            /// either one compare equal.
            /// </summary>
            public const string ErrorException = "ERROR:EXCEPTION";
            public const string ErrorPortal = "ERROR:PORTAL";
            public const string UploadedMovingFailed = "UPLOADEDMOVINGFAILED";
            public const string UploadLocked = "UPLOADLOCKED";
        }

        /// <summary>
        /// Both values are spelled like the ProcessState members ABGESCHLOSSEN and CHECKOUT, so
        /// those enum names converted with ToString match them.
        /// </summary>
        public static class LePortalVorgangsStatus
        {
            public const string Abgeschlossen = "ABGESCHLOSSEN";
            public const string Checkout = "CHECKOUT";
        }

        public static class MimeTypes
        {
            /// <summary>
            /// These are the standard MIME types for arbitrary binary data and for ZIP archives.
            /// </summary>
            public const string ApplicationOctetStream = "application/octet-stream";
            public const string ApplicationZip = "application/zip";
        }

        public static class ProcessResponseStates
        {
            /// <summary>
            /// These match the names of ProcessState.ERSTELLT and ProcessState.CHECKOUT.
            /// </summary>
            public const string BearbeitungsstatusErstellt = "ERSTELLT";
            public const string BearbeitungsstatusCheckout = "CHECKOUT";

            public const string BearbeitungsstatusErrorException = "ERROR:EXCEPTION";
        }

        public static class TransferSubDirectories
        {
            public const string Documents = "Documents";
            public const string Uploading = "Uploading";
        }

        /// <summary>
        /// Each value carries the LEP_ prefix and equals its member name.
        /// </summary>
        public static class tEvraraLeProcessVorgangsTyp
        {
            public const string LEP_ANFORDERUNG = "LEP_ANFORDERUNG";
            public const string LEP_VDP = "LEP_VDP";
            public const string LEP_EMIT = "LEP_EMIT";
            public const string LEP_INFORMATION = "LEP_INFORMATION";
            public const string LEP_VBT = "LEP_VBT";
            public const string LEP_UBL = "LEP_UBL";
            public const string LEP_EPG = "LEP_EPG";
        }
    }
}
