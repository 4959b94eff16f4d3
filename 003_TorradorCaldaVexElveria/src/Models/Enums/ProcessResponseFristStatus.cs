/*
 * Five FristStatus values in alphabetical order, so DELETED is 0 and the default; the v6 enum with
 * this name has OFFEN as 0, so convert between them by name.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum ProcessResponseFristStatus
    {
        [EnumValue("DELETED")]
        DELETED,

        [EnumValue("ERLEDIGT")]
        ERLEDIGT,

        [EnumValue("FRIST_UEBERSCHRITTEN")]
        FRIST_UEBERSCHRITTEN,

        [EnumValue("GEFAEHRDET")]
        GEFAEHRDET,

        [EnumValue("OFFEN")]
        OFFEN,
    }
}
