/*
 * Five states keyed by EnumValue text, defaulting to Nicht_angegeben with empty text.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum VorgangsStatus
    {
        [EnumValue("")]
        Nicht_angegeben,

        /// <summary>
        /// From here down, member names differ from their texts.
        /// </summary>
        [EnumValue("ACTIV")]
        Aktiv,

        [EnumValue("FINISHED")]
        Erledigt,

        [EnumValue("EXPORTED")]
        Exportiert,

        [EnumValue("DELETED")]
        Geloescht,
    }
}
