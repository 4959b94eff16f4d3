/*
 * A three-value enum whose zero default, Nicht_angegeben, maps to the empty EnumValue text.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum VorgangsArt
    {
        [EnumValue("")]
        Nicht_angegeben,

        [EnumValue("PERSONENBEZOGEN")]
        Personenbezogen,

        [EnumValue("EINRICHTUNGSBEZOGEN")]
        Einrichtungsbezogen,
    }
}
