/*
 * Marker attribute with no data, so only its presence on a target carries meaning.
 */
using System;

namespace Torrador.IXROVO.Database.Attributes
{
    public class GridColumnUnboundDataType : System.Attribute
    {
        public GridColumnUnboundDataType()
        {
        }
    }
}
