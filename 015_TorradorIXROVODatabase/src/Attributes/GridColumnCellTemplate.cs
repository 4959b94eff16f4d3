/*
 * Attribute that carries one read-only cell template string, set by its constructor; with no
 * AttributeUsage it may be applied to any target.
 */
using System;

namespace Torrador.IXROVO.Database.Attributes
{
    public class GridColumnCellTemplate : System.Attribute
    {
        public GridColumnCellTemplate(string cellTemplate)
        {
            CellTemplate = cellTemplate;
        }

        public string CellTemplate { get; }
    }
}
