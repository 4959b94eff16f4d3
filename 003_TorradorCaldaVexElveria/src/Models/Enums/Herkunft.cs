/*
 * A three-value enum whose zero default, Nicht_angegeben, carries the empty EnumValue text.
 */
namespace Torrador.CaldaVex.Elveria.Models.Enums
{
    using Torrador.IXROVO.Common.Attributes;

    public enum Herkunft
    {
        [EnumValue("")]
        Nicht_angegeben,

        [EnumValue("LE")]
        LE,

        [EnumValue("EVRARA")]
        EVRARA,
    }
}
