/*
 * Lists deadline states. Each EnumValue attribute gives its member's exact string, here identical
 * to the member name.
 */
using Torrador.IXROVO.Common.Attributes;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public enum LeProcessResponseFristStatus
    {
        [EnumValue("DELETED")]
        DELETED = 0,

        [EnumValue("ERLEDIGT")]
        ERLEDIGT = 1,

        [EnumValue("FRIST_UEBERSCHRITTEN")]
        FRIST_UEBERSCHRITTEN = 2,

        [EnumValue("GEFAEHRDET")]
        GEFAEHRDET = 3,

        [EnumValue("OFFEN")] 
        OFFEN = 4
    }
}
