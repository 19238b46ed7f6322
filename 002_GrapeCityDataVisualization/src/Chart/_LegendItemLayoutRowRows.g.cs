using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutRow : _LegendItemLayoutBar
    {
        private _LegendItemLayoutRows __parent;

        private double __maxSymbolHeight;

        public _LegendItemLayoutRow(_LegendItemLayoutRows parent)
        {
            maxSymbolHeight = dp.d(0);
            this.parent = parent;
        }

        public _LegendItemLayoutRows parent
        {
            get { return __parent; }
            private set { __parent = value; }
        }

        public double maxSymbolHeight
        {
            get { return __maxSymbolHeight; }
            set { __maxSymbolHeight = value; }
        }

        public IMargin margin(_LegendItemLayoutRect element)
        {
            var margin = _itemMargin(element);
            if (margin == null)
            {
                margin = new _Margin(dp.d(29), dp.d(29), dp.d(0), dp.d(0));
                var titlePosition = parent.titlePosition;
                var list = parent.list;
                if (titlePosition == Position.Right && this.items.get(this.items.Count - dp.a(1)) == element)
                {
                    margin.right = dp.d(29);
                }
                if (titlePosition == Position.Bottom && list.get(list.Count - dp.a(1)) == this)
                {
                    margin.bottom = dp.d(29);
                }
                if (titlePosition == Position.Left && this.items.get(dp.a(0)) == element)
                {
                    margin.left = dp.d(29);
                }
                if (titlePosition == Position.Top && list.get(dp.a(0)) == this)
                {
                    margin.top = dp.d(29);
                }
                if (titlePosition != Position.Top && list.get(dp.a(0)) == this)
                {
                    margin.top = dp.d(0);
                }
                if (titlePosition != Position.Left && this.items.get(dp.a(0)) == element)
                {
                    margin.left = dp.d(0);
                }
            }
            return margin;
        }

        /// <summary>
        /// 最大高度
        /// </summary>
        private double _maxHeight()
        {
            IMargin margin_1 = default(IMargin);
            var maxHeight = dp.d(0);
            var num = dp.d(0);
            foreach (var item in items)
            {
                margin_1 = margin(item);
                num = item.height + margin_1.top + margin_1.bottom;
                if (num > maxHeight)
                {
                    maxHeight = num;
                }
            }
            return maxHeight;
        }

        private double _totalWidth()
        {
            var width = dp.d(0);
            foreach (var item in items)
            {
                var margin_1 = margin(item);
                width += item.width + margin_1.left + margin_1.right;
            }
            return width;
        }

        private double _maxSymbolHeight()
        {
            var maxHeight = dp.d(0);
            var height = dp.d(0);
            foreach (var item in items)
            {
                height = item.view.symbolSize.height;
                if (height > maxHeight)
                {
                    maxHeight = height;
                }
            }
            return maxHeight;
        }

        public override object _clone()
        {
            var new_row = new _LegendItemLayoutRow(parent);
            new_row.items = items.slice(dp.a(0));
            new_row.width = this.width;
            new_row.height = this.height;
            new_row.maxSymbolHeight = maxSymbolHeight;
            return new_row;
        }

        private void _compute()
        {
            this.width = _totalWidth();
            this.height = _maxHeight();
            this.maxSymbolHeight = _maxSymbolHeight();
        }

        public override void insert(_LegendItemLayoutRect rect)
        {
            this.items.splice(dp.a(0), dp.a(0), rect);
            this._compute();
            parent.onRowChange();
        }

        public override void push(_LegendItemLayoutRect rect)
        {
            this.items.push(rect);
            this._compute();
            parent.onRowChange();
        }

        public override _LegendItemLayoutRect pop()
        {
            if (this != null && this.items.Count > dp.a(0))
            {
                var rect = this.items.pop();
                _compute();
                parent.onRowChange();
                return rect;
            }
            return null;
        }
        
        public double _height()
        {
            if (parent.symbolContained)
            {
                return height;
            }
            return height + maxSymbolHeight;
        }
    }
}
