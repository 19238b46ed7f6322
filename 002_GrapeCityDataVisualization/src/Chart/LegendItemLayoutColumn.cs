/*
 * Models one column of legend items during legend layout, keeping the column's width, height and
 * widest symbol in step with its items. Every push, insert or pop recomputes all three sizes and
 * then notifies the owning LegendItemLayoutColumns through onColumChange. Item margins come from
 * the item view when it supplies one; otherwise they are derived from the parent's title position
 * and from where the column and item sit among their siblings. The parent also decides, through
 * symbolContained, whether the reported width must add room for symbols.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region using
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using Options;
    using TypeScript;

    #endregion

    public class LegendItemLayoutColumn : LegendItemLayoutBar
    {
        #region implements LegendItemLayoutColumn

        public LegendItemLayoutColumn(LegendItemLayoutColumns parent)
        {
            this.maxSymbolWidth = 0.0;
            this.parent = parent;
        }

        public LegendItemLayoutColumns parent { get; private set; }

        public double maxSymbolWidth { get; set; }

        public IMargin margin(_LegendItemLayoutRect element)
        {
            var rtn = this._itemMargin(element);
            if (rtn == null)
            {
                // Default spacing when the view gives no margin. The rules below add 29 on the
                // side facing the title for the outermost column or item, and zero the left edge
                // of the first column and the top edge of the first item, unless the title sits on
                // that side.
                rtn = new _Margin(29.0, 29.0, 0.0, 0.0);
                var titlePosition = this.parent.titlePosition;
                var columns = this.parent.list;
                if (titlePosition == Position.Right && columns[columns.Count - 1] == this) rtn.right = 29.0;
                if (titlePosition == Position.Bottom && items[items.Count - 1] == element) rtn.bottom = 29.0;
                if (titlePosition == Position.Left && columns[0] == this) rtn.left = 29.0;
                if (titlePosition == Position.Top && items[0] == element) rtn.top = 29.0;
                if (titlePosition != Position.Left && columns[0] == this) rtn.left = 0.0;
                if (titlePosition != Position.Top && items[0] == element) rtn.top = 0.0;
            }
            return rtn;
        }

        #region



        /// <summary>
        /// Total height is the sum of each item's height plus its top and bottom margins, so the
        /// column grows vertically with every item.
        /// </summary>
        private double _calcHeight()
        {
            double height = 0;
            foreach (var rect in this.items)
            {
                var margin = this.margin(rect);
                height +=
                    rect.height +
                    margin.top +
                    margin.bottom;
            }
            return height;
        }

        /// <summary>
        /// Width is the widest single item including its left and right margins. For example, items
        /// of 40 and 60 with 29 on the left give 89.
        /// </summary>
        private double _calcWidth()
        {
            IMargin margin = default;
            double width = 0;
            foreach (var rect in this.items)
            {
                margin = this.margin(rect);
                var tempWidth = rect.width + margin.left + margin.right;
                if (tempWidth > width)
                {
                    width = tempWidth;
                }
            }
            return width;
        }

        private double _calcMaxSymbolWidth()
        {
            double maxSymbolWidth = 0;

            foreach (var item in this.items)
            {
                var width = item.view.symbolSize.width;
                if (width > maxSymbolWidth)
                {
                    maxSymbolWidth = width;
                }
            }

            return maxSymbolWidth;
        }

        /// <summary>
        /// Runs after every change to items, because each item's margin depends on whether it is
        /// first or last.
        /// </summary>
        private void _updateSize()
        {
            this.width = this._calcWidth();
            this.maxSymbolWidth = this._calcMaxSymbolWidth();
            this.height = this._calcHeight();
        }

        #endregion

        #endregion


        #region

        public override object _clone()
        {
            return new LegendItemLayoutColumn(this.parent)
            {
                items = this.items.slice(0),
                width = this.width,
                height = this.height,
                maxSymbolWidth = this.maxSymbolWidth
            };
        }

        public override void insert(_LegendItemLayoutRect rect)
        {
            // splice(0, 0, rect) mirrors JavaScript's splice and places rect at the front of the
            // column.
            this.items.splice(0, 0, rect);
            this._updateSize();
            this.parent.onColumChange();
        }

        public override void push(_LegendItemLayoutRect rect)
        {
            this.items.push(rect);
            this._updateSize();
            this.parent.onColumChange();
        }

        /// <summary>
        /// Returns null on an empty column without recomputing sizes or notifying the parent.
        /// </summary>
        public override _LegendItemLayoutRect pop()
        {
            var self = this;
            if (self != null && self.items.Count > 0)
            {
                var rtv = self.items.pop();
                this._updateSize();
                this.parent.onColumChange();
                return rtv;
            }
            return null;
        }

        /// <summary>
        /// When symbols are not contained in the item width, room for the widest symbol is added:
        /// width 80 with maxSymbolWidth 12 reports 92.
        /// </summary>
        public double _width()
        {
            if (this.parent.symbolContained)
                return this.width;
            else
                return this.width + this.maxSymbolWidth;
        }
        #endregion

    }

}
