/*
 * Fourteen status values, each with an EnumValue text; ordinals follow declaration order, from
 * Nicht_angegeben = 0 with empty text to StatusNew = 13.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum Status
    {
        [EnumValue("")]
        Nicht_angegeben,

        [EnumValue("OFFEN")]
        Offen,

        [EnumValue("GEFAEHRDET")]
        Gefaehrdet,

        [EnumValue("ERLEDIGT")]
        Erledigt,

        [EnumValue("EXPORTED")]
        Exported,

        [EnumValue("FINISHED")]
        Finished,

        [EnumValue("FRIST_UEBERSCHRITTEN")]
        FristUeberschritten,

        [EnumValue("DELETED")]
        Deleted,

        [EnumValue("ERSTELLT")]
        Erstellt,

        [EnumValue("INBEARBEITUNG")]
        InBearbeitung,

        [EnumValue("ABGESCHLOSSEN")]
        Abgeschlossen,

        [EnumValue("GELOESCHT")]
        Geloescht,

        [EnumValue("CHECKOUT")]
        Checkout,

        /// <summary>
        /// Unlike the other members, this member's name does not match its text.
        /// </summary>
        [EnumValue("VW_STATUS_NE")]
        StatusNew,
    }
}
