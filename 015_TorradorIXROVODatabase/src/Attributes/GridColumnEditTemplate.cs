/*
 * Attribute that carries one read-only edit template string, set by its constructor; with no
 * AttributeUsage it may be applied to any target.
 */
using System;

namespace Torrador.IXROVO.Database.Attributes
{
    public class GridColumnEditTemplate : System.Attribute
    {
        public GridColumnEditTemplate(string editTemplate)
        {
            EditTemplate = editTemplate;
        }

        public string EditTemplate { get; }
    }
}
