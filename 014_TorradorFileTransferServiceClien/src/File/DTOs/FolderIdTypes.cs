/*
 * Numbers the folder kinds; members tagged with EnumValue carry a separate text value, such as
 * "LE-Portal" for LePortal, while the other members carry none here.
 */
using Torrador.IXROVO.Common.Attributes;

namespace Torrador.FileTransfer.Service.Client.File.DTOs
{
    public enum FolderIdTypes
    {
        /// <summary>
        /// Unknown is -1 and no member uses 0, so default(FolderIdTypes) matches no named member.
        /// </summary>
        Unknown = -1,
        PhoneNotice = 1,
        EMails = 2,
        [EnumValue("ANFM/MBEG")]
        ANFM_MBEG = 3,
        [EnumValue("KAIN/INKA")]
        KAIN_INKA = 4,
        MBEG = 5,
        ANFM = 6,
        [EnumValue("LE-Portal")]
        LePortal = 7,
        KAIN = 8,
        INKA = 9,
        [EnumValue("Anforderungen")]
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
        [EnumValue("Erw. Prüfgegenstand")]
        LeEPG = 20,
        EPGDocumments = 21
    }
}
