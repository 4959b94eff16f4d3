/*
 * Lists process types, each paired through EnumValue with a text code, numbered from 0 upward in
 * declaration order.
 */
using Torrador.IXROVO.Common.Attributes;
using System.Security.Cryptography.X509Certificates;

namespace Torrador.FileTransfer.Service.Client.LE_Portal.DTOs
{
    public enum VorgangsTyp
    {
        /// <summary>
        /// Being first, NichtAngegeben has value 0, so an uninitialized VorgangsTyp field holds it.
        /// </summary>
        [EnumValue("")]
        NichtAngegeben,

        [EnumValue("LEP_ANFORDERUNG")]
        LepAnforderung,

        [EnumValue("LEP_INFORMATION")]
        LepInformation,

        [EnumValue("LEP_VDP")]
        LepVdp,

        [EnumValue("LEP_EMIT")]
        LepEmit,

        [EnumValue("LEP_UBL")]
        LepUbl,

        [EnumValue("LEP_VBT")]
        LepVbt,

        [EnumValue("LEP_EPG")]
        LepEpg
    }
}
