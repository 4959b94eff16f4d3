/*
 * Health status serialized through EnumMember texts; SUCCESS is 0 and so the default.
 */
#nullable enable

namespace Torrador.CaldaVex.Elveria.Models.Enums;

using System.Runtime.Serialization;

public enum SystemHealthResponseStatus
{
    [EnumMember(Value = @"SUCCESS")]
    SUCCESS = 0,

    [EnumMember(Value = @"ERROR")]
    ERROR = 1,
}
