/*
 * Flags for the direction a column value flows; Both combines Write and Read, giving 3.
 */
using System;

namespace Torrador.IXROVO.Database.Internal.Enums
{
    [Flags]
    public enum ValueDirection
    {
        None = 0,
        Write = 1,
        Read = 2,
        Both = Write | Read
    }
}
