/*
 * Represents one column of legend item rectangles stacked top to bottom inside a
 * `_LegendItemLayoutColumns` parent. Every `push`, `insert` or `pop` recomputes the column's
 * width, height and widest symbol and calls the parent's `onColumChange`. Each item's margin comes
 * from its view, or else from a default that depends on the title position. The default also
 * depends on whether this column is first or last in the parent's list and whether the item is
 * first or last in the column. Because position affects margins, sizes are recomputed over all
 * items after each change.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Rendering;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Dependency;


using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutColumn : _LegendItemLayoutBar
    {
        /// <summary>
        /// The parent is dereferenced by `margin`, `_width` and every mutator, so it must not be
        /// null.
        /// </summary>
        public _LegendItemLayoutColumn(_LegendItemLayoutColumns parent)
        {
            maxSymbolWidth = 0;

            this.parent = parent;
        }
        private _LegendItemLayoutColumns _parent;

        public _LegendItemLayoutColumns parent
        {
            get => _parent;
            private set => _parent = value;
        }

        private double _maxSymbolWidth;
        public double maxSymbolWidth { get => _maxSymbolWidth; set => _maxSymbolWidth = value; }

        public IMargin margin(_LegendItemLayoutRect element)
        {
            var itemMargin = _itemMargin(element);

            if (itemMargin == null)
            {
                // Default when the item gives no margin: 20 + 3 + 2 + 4 = 29 on left and right,
                // zero on top and bottom.
                itemMargin = new _Margin(20 + 3 + 2 + 4, 20 + 3 + 2 + 4, 0, 0);

                Position titlePositon = parent.titlePosition;
                List<_LegendItemLayoutColumn> list = parent.list;

                // Each check adds the default gap on the side facing the title: the last column's
                // right, the column's last item's bottom, the first column's left, or the first
                // item's top. Indexing requires the lists involved to be non-empty.
                if (titlePositon == Position.Right && list[list.Count - 1] == this)
                {
                    itemMargin.right = 20 + 3 + 2 + 4;
                }
                if (titlePositon == Position.Bottom && items[items.Count - 1] == element)
                {
                    itemMargin.bottom = 20 + 3 + 2 + 4;
                }
                if (titlePositon == Position.Left && list[0] == this)
                {
                    itemMargin.left = 20 + 3 + 2 + 4;
                }
                if (titlePositon == Position.Top && items[0] == element)
                {
                    itemMargin.top = 20 + 3 + 2 + 4;
                }

                // The first column drops its left gap unless the title is on the left, and the
                // first item drops its top gap unless the title is on top. Example: with the title
                // on the right, the first item of the first column gets left 0, right 29, top 0
                // and bottom 0.
                if (titlePositon != Position.Left &&
                    list[0] == this)
                {
                    itemMargin.left = 0;
                }
                if (titlePositon != Position.Top &&
                    items[0] == element)
                {
                    itemMargin.top = 0;
                }
            }
            return itemMargin;
        }

        /// <summary>
        /// Example: item heights of 10 and 12 with the title at the top give 10 + 29 + 12 = 51,
        /// since only the first item has a top gap.
        /// </summary>
        private double _calItemsHeight()
        {
            double itemHeight = 0;
            foreach (var item in items)
            {
                IMargin margin = this.margin(item);
                itemHeight += item.height + margin.top + margin.bottom;
            }
            return itemHeight;
        }
        /// <summary>
        /// The widest item including its own left and right margins; an empty column gives 0.
        /// </summary>
        private double _calMaxWidth()
        {
            IMargin margin;
            double maxWidth = 0;
            double acu = 0;

            foreach (var item in items)
            {
                margin = this.margin(item);
                acu = item.width + margin.left + margin.right;
                if (acu > maxWidth)
                {
                    maxWidth = acu;
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Looks only at symbol widths, without margins.
        /// </summary>
        private double _calItemsMaxSymbolWidth()
        {
            double maxSymbolWidth = 0;
            double width = 0;

            foreach (var item in items)
            {
                width = item.view.symbolSize.width;
                if (width > maxSymbolWidth)
                {
                    maxSymbolWidth = width;
                }
            }
            return maxSymbolWidth;
        }

        private void _calSize()
        {
            this.width = this._calMaxWidth();
            this.height = this._calItemsHeight();
            this.maxSymbolWidth = this._calItemsMaxSymbolWidth();
        }

        /// <summary>
        /// The clone keeps the same parent and copies the stored sizes without recomputing them.
        /// </summary>
        public override object _clone()
        {
            return new _LegendItemLayoutColumn(this.parent)
            {
                items = items.slice(0) as List<_LegendItemLayoutRect>,
                width = width,
                height = height,
                maxSymbolWidth = maxSymbolWidth
            };
        }

        public override void insert(_LegendItemLayoutRect rect)
        {
            // Places the rect first, which changes which item receives the first-item margin
            // rules.
            items.splice(0, 0, rect);
            parent.onColumChange();
            _calSize();
        }

        public override void push(_LegendItemLayoutRect rect)
        {
            items.push(rect);
            _calSize();
            parent.onColumChange();
        }

        /// <summary>
        /// Removes and returns the last item, or returns null when the column is empty.
        /// </summary>
        public override _LegendItemLayoutRect pop()
        {
            if (this != null && this.items.Count > 0)
            {
                var poped = this.items.pop();
                _calSize();
                parent.onColumChange();
                return poped;
            }
            return null;
        }

        /// <summary>
        /// Adds the widest symbol width only when the parent reports that symbols are not already
        /// part of the item widths.
        /// </summary>
        public double _width()
        {
            if (parent.symbolContained)
                return width;
            else
                return width + maxSymbolWidth;
        }
    }
}
