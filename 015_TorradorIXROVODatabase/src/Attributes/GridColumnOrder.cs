/*
 * Property-only attribute, at most one per property, holding a column's header resource key,
 * default visibility, position, default sort flag and direction, and width. The public constructor
 * chains to the private one, so the position is normalised before the other values are stored. All
 * values are read-only afterwards.
 */
using System;

namespace Torrador.IXROVO.Database.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class GridColumnOrder : System.Attribute
    {
        private GridColumnOrder(int visibleIndex)
        {
            // The public default of -1 becomes 0, so an unset index and an explicit 0 look the
            // same; 3 stays 3, and other negatives such as -2 pass through unchanged.
            VisibleIndex = visibleIndex == -1 ? 0 : visibleIndex;
        }

        public GridColumnOrder(string headerResourceKey, bool isVisibleByDefault = true, int visibleIndex = -1, bool defaultSortColumn = false, bool sortAscending = true, int defaultWidth = -1)
            : this(visibleIndex)
        {
            HeaderResourceKey = headerResourceKey;
            IsVisibleByDefault = isVisibleByDefault;
            SortAscending = sortAscending;
            DefaultSortColumn = defaultSortColumn;
            DefaultWidth = defaultWidth;
        }

        public bool SortAscending { get; }

        public bool DefaultSortColumn { get; }

        /// <summary>
        /// Nullable, yet the constructors always assign it a non-null value.
        /// </summary>
        public int? VisibleIndex { get; }

        public string HeaderResourceKey { get; }

        public bool IsVisibleByDefault { get; }

        public int DefaultWidth { get; }
    }
}
