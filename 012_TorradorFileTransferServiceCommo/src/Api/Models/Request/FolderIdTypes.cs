/*
 * Numbers the folder kinds a request can target, in three runs: 1 to 9, 10 to 16 and 17 to 21.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public enum FolderIdTypes
    {
        /// <summary>
        /// No member has the value 0, so default(FolderIdTypes) matches no name; Unknown is -1
        /// instead.
        /// </summary>
        Unknown = -1,
        PhoneNotice = 1,
        E_Mails = 2,
        ANFM_MBEG = 3,
        KAIN_INKA = 4,
        MBEG = 5,
        ANFM = 6,
        LePortal = 7,
        KAIN = 8,
        INKA = 9,

        Requirements = 10,
        Information = 11,
        LeCheckIndicators = 12,
        Assessment = 13,
        Others = 14,
        RequestedDocuments = 15,
        ContentsOverview = 16,

        LeEmit = 17,
        LeVBT = 18,
        LeUBL = 19,
        LeEPG = 20,
        EPGDocuments = 21
    }
}
