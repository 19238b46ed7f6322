/*
 * One row of legend items inside a _LegendItemLayoutRows parent, using the items list of
 * _LegendItemLayoutBar. Each insert, push or pop runs update, which recomputes width, height and
 * the tallest symbol height. The parent's onRowChange is then called, so the parent's totals
 * follow every change. margin chooses the spacing around each item from the parent's title
 * position and where the row and item sit.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLayoutRow: _LegendItemLayoutBar
    {
        private _LegendItemLayoutRows _parent;
        private double _maxSymbolHeight;

        public _LegendItemLayoutRow(_LegendItemLayoutRows parent)
        {
            maxSymbolHeight = 0.0;
            this.parent = parent;
        }

        public _LegendItemLayoutRows parent
        {
            get
            {
                return _parent; 
            }
            private set
            {
                _parent = value;
            }
        }

        public double maxSymbolHeight
        {
            get
            {
                return _maxSymbolHeight;
            }
            set
            {
                _maxSymbolHeight = value;
            }
        }

    /// <summary>
    /// An explicit margin from _itemMargin wins. If there is none, a default of 29/29/0/0 is built.
    /// A side gets 29 when it faces the title and is on the edge item or row nearest the title. Top
    /// is set to 0 on the first row unless the title is at the top, and left is set to 0 on the
    /// first item unless the title is at the left.
    /// </summary>
    public IMargin margin(_LegendItemLayoutRect element) {
      var item = _itemMargin(element);
          if(item == null)
          { 
            item = new _Margin(29.0, 29.0, 0.0, 0.0);
            var titlePosition = parent.titlePosition;
            var list = parent.list;
            if (titlePosition == GrapeCity.DataVisualization.Options.Position.Right && items.get(items.Count - 1) == element)
              item.right = 29.0;
            if (titlePosition == GrapeCity.DataVisualization.Options.Position.Bottom &&  list.get(list.Count - 1) == this)
              item.bottom = 29.0;
            if (titlePosition == GrapeCity.DataVisualization.Options.Position.Left && items.get(0) == element)
              item.left = 29.0;
            if (titlePosition == GrapeCity.DataVisualization.Options.Position.Top && list.get(0) == this)
              item.top = 29.0;
            if (titlePosition != GrapeCity.DataVisualization.Options.Position.Top && list.get(0) == this)
              item.top = 0.0;
            if (titlePosition != GrapeCity.DataVisualization.Options.Position.Left && items.get(0) == element)
              item.left = 0.0;
          }
     
      return item;
    }

    /// <summary>
    /// Takes the greatest of item height plus top and bottom margin, so items 12 and 20 tall with a
    /// top margin of 29 give 49. An empty row gives 0.
    /// </summary>
    private double computeHeight() {
      var num3 = 0.0;
      var num = 0.0;
      using (var i = items.GetEnumerator()) {
        while (i.MoveNext()) {
          var layoutRect = i.Current;
          var margin1 = margin(layoutRect);
          num = layoutRect.height + margin1.top + margin1.bottom;
          if (num > num3)
            num3 = num;
        }
      }
      return num3;
    }

    /// <summary>
    /// Adds each item's width and its left and right margins, so items 40 and 50 wide with
    /// horizontal margins of 0 and 29 give 119.
    /// </summary>
    private double computeWidth() {
      var num = 0.0;
      using (var i = items.GetEnumerator()) {
        while (i.MoveNext()) {
          var layoutRect = i.Current;
          var margin1 = margin(layoutRect);
          num += layoutRect.width + margin1.left + margin1.right;
        }
      }
      return num;
    }

    /// <summary>
    /// Reads symbolSize from each item's view rather than the item's own height. An empty row gives
    /// 0.
    /// </summary>
    private double computeMaxSymbolHeight()
    {
            var max = 0.0;
            using (var i = items.GetEnumerator())
            {
                while (i.MoveNext())
                {
                    var layoutRect = i.Current;
                    var num = layoutRect.view.symbolSize.height;
                    if (num > max)
                        max = num;
                }
            }
            return max;
        }

        /// <summary>
        /// The clone gets a new items list holding the same rect objects and keeps the same parent.
        /// </summary>
        public override object _clone()
        {
            return new _LegendItemLayoutRow((_LegendItemLayoutRows)parent)
            {
                items = this.items.slice(0),
                width = width,
                height = height,
                maxSymbolHeight = maxSymbolHeight
            };
        }

        private void update() {
      width = computeWidth();
      height = computeHeight();
      maxSymbolHeight = computeMaxSymbolHeight();
    }

    /// <summary>
    /// Puts the rect at the front of the row.
    /// </summary>
    public override void insert(_LegendItemLayoutRect rect) {
      this.items.splice(0, 0, rect);
      this.update();
      parent.onRowChange();
    }

    public override void push(_LegendItemLayoutRect rect) {
        this.items.push(rect);
        this.update();
      parent.onRowChange();
    }

    /// <summary>
    /// Removes the last item. On an empty row it returns null, and neither update nor the parent is
    /// called.
    /// </summary>
    public override _LegendItemLayoutRect pop() {
      var row = this;
      if (row != null && row.items.Count > 0) {
        var data = row.items.pop();
        this.update();
        parent.onRowChange();
        return data;
      }
      return null;
    }

    /// <summary>
    /// When the parent does not contain the symbol, the tallest symbol's height is added. For
    /// example, a height of 40 with a 10-high symbol gives 50.
    /// </summary>
    public double _height() {
      if (parent.symbolContained)
        return height;
      return height + maxSymbolHeight;
    }
  }
}
