/*
 * Fourteen process types; the first nine carry EnumValue texts, starting with the empty-text zero
 * default Nicht_angegeben.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum VorgangsTyp
    {
        [EnumValue("")]
        Nicht_angegeben,

        [EnumValue("LEP_ANFORDERUNG")]
        LepAnforderung,

        [EnumValue("LEP_INFORMATION")]
        LepInformation,

        [EnumValue("LEP_VDP")]
        LepVDP,

        [EnumValue("LEP_EMIT")]
        LepEmit,

        [EnumValue("LEP_UBL")]
        LepUbl,

        [EnumValue("LEP_VBT")]
        LepVbt,

        [EnumValue("LEP_EPG")]
        LepEpg,

        [EnumValue("LEP_STRPRUEFUNG")]
        LepStrPruefung,

        // Process types that the Worker's LE-portal queries name (016 LePortalController pieces);
        // their text is their name.
        Elveria,
        /// <summary>
        /// Ordinals continue past LepStrPruefung = 8, so Elveria is 9, this member 10 and LE 13;
        /// inserting a member above shifts them.
        /// </summary>
        LEonlineC2023,
        GKVCompletion,
        GR47,
        LE,
    }
}
