/*
 * Abstract base for one line of legend item layout rectangles, holding the items and the line's
 * total width and height. Subclasses decide how `push`, `insert` and `pop` update these and how
 * the line is cloned.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.String;


using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _LegendItemLayoutBar
    {
        private List<_LegendItemLayoutRect> _items;
        public List<_LegendItemLayoutRect> items { get => _items; set => _items = value; }

        private double _width;
        public double width { get => _width; set => _width = value; }

        private double _height;
        public double height { get => _height; set => _height = value; }

        public _LegendItemLayoutBar()
        {
            items = new List<_LegendItemLayoutRect>();
            height = 0;
            width = 0;
        }

        /// <summary>
        /// Returns the margin the item's own view specifies, which may be null.
        /// </summary>
        protected IMargin _itemMargin(_LegendItemLayoutRect element)
        {
            return element.view._itemMargin();
        }

        public abstract object _clone();
        public abstract _LegendItemLayoutRect pop();
        public abstract void push(_LegendItemLayoutRect rect);
        public abstract void insert(_LegendItemLayoutRect rect);
    }
}
