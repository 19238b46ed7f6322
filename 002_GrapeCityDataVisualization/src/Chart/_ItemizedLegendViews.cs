/*
 * Lays out the items of an itemized legend in rows or columns. _measure measures each visible item
 * and keeps those items as the laid-out list. On its first call after _init it also builds one row
 * (horizontal orientation) or one column (otherwise) that holds all of them. When wrapping is on,
 * _enlarge asks that row or column set to grow, saves the previous list so _restore can put it
 * back, and reports the size freed. _layoutInnerContent then walks the rows or columns to place
 * each item, while the abstract base class renders and hit-tests the laid-out items.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultItemizedLegendContentView : _ItemizedLegendContentView
    {
        /// <summary>
        /// Built lazily by _measure when the orientation is not horizontal and cleared by _init;
        /// _enlarge, _restore, calcInnerContentSize and layout read it, so they need a prior
        /// _measure.
        /// </summary>
        private LegendItemLayoutColumns _columns;
        /// <summary>
        /// Horizontal-orientation counterpart of _columns, with the same lifecycle.
        /// </summary>
        private LegendItemLayoutRows _rows;
        /// <summary>
        /// Holds the row or column list saved just before the last _enlarge, which _restore puts
        /// back.
        /// </summary>
        private readonly LegendItemLayoutContext _layoutContext;
        /// <summary>
        /// Visible items from the latest _measure, in input order; null until _measure runs.
        /// </summary>
        private System.Collections.Generic.List<ILegendItemView> _layoutedItemViews;
        public _DefaultItemizedLegendContentView(ILegendView legendView, System.Collections.Generic.List<ILegendItemView> legendItemViews) : base(legendView, legendItemViews)
        {
            this._layoutContext = new LegendItemLayoutContext();
        }
        public override System.Collections.Generic.List<ILegendItemView> _layoutedLegendItemViews()
        {
            return this._layoutedItemViews;
        }
        /// <summary>
        /// Drops the built rows, columns and saved lists so the next _measure rebuilds them from
        /// the current items; the rect argument is not used.
        /// </summary>
        public override void _init(ISize rect)
        {
            this._columns = null;
            this._rows = null;
            LegendItemLayoutContext context = this._layoutContext;
            context.rows = null;
            context.cols = null;
        }
        /// <summary>
        /// Puts every measured item into a single first column; a legend without a title is treated
        /// as having its title on the Right.
        /// </summary>
        private LegendItemLayoutColumns buildColumns(System.Collections.Generic.List<ILegendItemView> legendItemViews)
        {
            LegendItemLayoutColumns cols = default;
            LegendItemLayoutColumn col = default;
            GrapeCity.DataVisualization.Options.Position position = _itemizedLegendView()._titlePosition();
            if ((!_itemizedLegendView()._hasTittle()))
            {
                position = GrapeCity.DataVisualization.Options.Position.Right;
            }
            // Labels count as beside the symbol only for a non-horizontal orientation with the
            // label position Left or Right.
            bool labelInLeft = ((_orientation() != Orientation.Horizontal) && (_itemizedLegendView()._labelPosition() == GrapeCity.DataVisualization.Options.Position.Right || _itemizedLegendView()._labelPosition() == GrapeCity.DataVisualization.Options.Position.Left));
            cols = new LegendItemLayoutColumns(labelInLeft, position);
            col = new LegendItemLayoutColumn(cols);
            cols.push(col);
            foreach (ILegendItemView legendItemView in legendItemViews)
            {
                ISize itemSize = legendItemView.itemSize;
                // Otherwise the symbol's width is taken out of the item's layout width, e.g. an
                // item 80 wide with a 16-wide symbol is placed as 64 wide.
                if ((!labelInLeft))
                {
                    itemSize = DrawingFactory.buildSize(legendItemView.itemSize.width - legendItemView.symbolSize.width, legendItemView.itemSize.height);
                }
                _LegendItemLayoutRect rect = new _LegendItemLayoutRect(itemSize, legendItemView);
                col.push(rect);
            }
            return cols;
        }
        /// <summary>
        /// Row counterpart of buildColumns: all items go into one first row, and a missing title
        /// counts as positioned Right.
        /// </summary>
        private LegendItemLayoutRows buildRows(System.Collections.Generic.List<ILegendItemView> legendItemViews)
        {
            LegendItemLayoutRows rows = default;
            LegendItemLayoutRow row = default;
            GrapeCity.DataVisualization.Options.Position position = _itemizedLegendView()._titlePosition();
            if ((!_itemizedLegendView()._hasTittle()))
            {
                position = GrapeCity.DataVisualization.Options.Position.Right;
            }
            // Labels count as above or below the symbol only for a horizontal orientation with the
            // label position Top or Bottom.
            bool labelsInTop = ((_orientation() == Orientation.Horizontal) && (_itemizedLegendView()._labelPosition() == GrapeCity.DataVisualization.Options.Position.Bottom || _itemizedLegendView()._labelPosition() == GrapeCity.DataVisualization.Options.Position.Top));
            rows = new LegendItemLayoutRows(labelsInTop, position);
            row = new LegendItemLayoutRow(rows);
            rows.push(row);
            foreach (ILegendItemView legendItemView in legendItemViews)
            {
                ISize itemSize = legendItemView.itemSize;
                // Otherwise the symbol height is removed, e.g. an item 40 high with a 12-high
                // symbol is placed as 28 high.
                if ((!labelsInTop))
                {
                    itemSize = DrawingFactory.buildSize(legendItemView.itemSize.width, legendItemView.itemSize.height - legendItemView.symbolSize.height);
                }
                _LegendItemLayoutRect rect = new _LegendItemLayoutRect(itemSize, legendItemView);
                row.push(rect);
            }
            return rows;
        }
        /// <summary>
        /// Grows the wrapped layout by one step and returns the size freed along the wrapping axis.
        /// It returns null when nothing was gained or when the orientation does not match the
        /// legend direction. Without wrapping the base class decides.
        /// </summary>
        public override ISize _enlarge()
        {
            if ((!_itemizedLegendView()._wrapping()))
            {
                return base._enlarge();
            }
            if (_itemizedLegendView()._isVertical())
            {
                // A vertical legend wraps columns only, so a horizontal orientation has nothing to
                // enlarge here.
                if (_orientation() == Orientation.Horizontal)
                {
                    return null;
                }
                double contentHeight = this._columns.height;
                double contentWidth = this._columns.width;
                // The current column list is saved before enlarging so _restore can undo this
                // step.
                this._layoutContext.cols = this._columns.copy(this._columns.list);
                this._columns.enlarge();
                // Example: columns 200 high and 120 wide that become 110 high and 240 wide free 90
                // of height.
                double reducedHeight = contentHeight - this._columns.height;
                // A title at the top or bottom that is taller than the new columns limits the
                // gain: with a 130-high title the freed height becomes 200 - 130 = 70.
                if (this._columns.height < _itemizedLegendView().titleSize.height && (_itemizedLegendView()._titlePosition() == GrapeCity.DataVisualization.Options.Position.Bottom || _itemizedLegendView()._titlePosition() == GrapeCity.DataVisualization.Options.Position.Top))
                {
                    reducedHeight = contentHeight - _itemizedLegendView().titleSize.height;
                }
                // The legend view is widened by how much the columns grew (120 in the example
                // above), even when null is returned below.
                _itemizedLegendView().size.width += this._columns.width - contentWidth;
                if (reducedHeight <= 0)
                {
                    return null;
                }
                return DrawingFactory.buildSize(_itemizedLegendView().size.width, reducedHeight);
            }
            // A horizontal legend wraps rows, mirroring the column branch with width and height
            // swapped and the title checked at Left or Right.
            if (_orientation() == Orientation.Horizontal)
            {
                double contentHeight = this._rows.height;
                double contentWidth = this._rows.width;
                this._layoutContext.rows = this._rows.copy(this._rows.list);
                this._rows.enlarge();
                double reducedWidth = contentWidth - this._rows.width;
                if (this._rows.width < _itemizedLegendView().titleSize.width && (_itemizedLegendView()._titlePosition() == GrapeCity.DataVisualization.Options.Position.Right || _itemizedLegendView()._titlePosition() == GrapeCity.DataVisualization.Options.Position.Left))
                {
                    reducedWidth = contentWidth - _itemizedLegendView().titleSize.width;
                }
                _itemizedLegendView().size.height += this._rows.height - contentHeight;
                if (reducedWidth <= 0)
                {
                    return null;
                }
                return DrawingFactory.buildSize(reducedWidth, _itemizedLegendView().size.height);
            }
            // A horizontal legend with a non-horizontal orientation has no rows to wrap here.
            return null;
        }
        /// <summary>
        /// Puts back the list saved by the last _enlarge and changes the legend view's size by the
        /// resulting difference, so an enlargement step can be undone. Nothing happens if no list
        /// was saved, and the saved list is not cleared afterwards.
        /// </summary>
        public override void _restore()
        {
            if (_itemizedLegendView()._isVertical())
            {
                if (_orientation() != Orientation.Horizontal)
                {
                    if (this._layoutContext.cols != null)
                    {
                        double width = this._columns.width;
                        this._columns.list = this._layoutContext.cols;
                        this._columns.onColumChange();
                        _itemizedLegendView().size.width += this._columns.width - width;
                    }
                }
            }
            else
            {
                if ((_orientation() == Orientation.Horizontal))
                {
                    if (this._layoutContext.rows != null)
                    {
                        double height = this._rows.height;
                        this._rows.list = this._layoutContext.rows;
                        this._rows.onRowChange();
                        _itemizedLegendView().size.height += this._rows.height - height;
                    }
                }
            }
        }
        /// <summary>
        /// Reports the size of the built rows for a horizontal orientation and of the columns
        /// otherwise; whichever applies must already have been built by _measure.
        /// </summary>
        public override ISize calcInnerContentSize()
        {
            ISize size = default;
            if ((_orientation() == Orientation.Horizontal))
            {
                size = DrawingFactory.buildSize(this._rows.width, this._rows.height);
            }
            else
            {
                size = DrawingFactory.buildSize(this._columns.width, this._columns.height);
            }
            return size;
        }
        /// <summary>
        /// Measures the visible items and returns the size of the row or column layout. That layout
        /// is built on the first call after _init and reused on later calls.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            ISize size = DrawingFactory.buildSize(0, 0);
            System.Collections.Generic.List<ILegendItemView> legendItemViews = new System.Collections.Generic.List<ILegendItemView>();
            double? maxWidth = null;
            // For a vertical legend, the item width limit is the group max width capped by the
            // suggested width (a max of 150 with a suggested 300 gives 150); otherwise the fixed
            // group width, otherwise no limit.
            if ((_itemizedLegendView()._isVertical()))
            {
                double? groupWidth = _itemizedLegendView()._legendListView()._groupWidth();
                double? groupMaxWidth = _itemizedLegendView()._legendListView()._groupMaxWidth();
                if ((groupMaxWidth != null))
                {
                    maxWidth = GrapeCity.DataVisualization.TypeScript.Math.min(groupMaxWidth, suggestedSize.width);
                }
                else
                {
                    if ((groupWidth != null))
                    {
                        maxWidth = groupWidth;
                    }
                }
            }
            foreach (ILegendItemView legendItemView in _legendItemViews())
            {
                if ((legendItemView._isVisible()))
                {
                    legendItemViews.push(legendItemView);
                    // Items whose text overflow is Clip are measured against this fixed 31 by 31
                    // size.
                    ISize paddingSize = DrawingFactory.buildSize(31, 31);
                    if ((legendItemView._textOverflow() != GrapeCity.DataVisualization.Options.TextOverflow.Clip))
                    {
                        // Other items take the suggested size with its width replaced by the limit
                        // above, or by the plot area's width when there is no limit; that size is
                        // then adjusted for the item's overflow mode.
                        paddingSize = suggestedSize.clone();
                        paddingSize.width = maxWidth != null ? maxWidth.Value : _itemizedLegendView()._getPlotAreaView()._getRectangle().width;
                        paddingSize = _itemizedLegendView()._calculateMeasureSize(render, paddingSize, legendItemView._textOverflow());
                    }
                    legendItemView._measure(render, paddingSize);
                }
            }
            // Only visible items are kept, so layout, rendering and hit testing skip the hidden
            // ones.
            this._layoutedItemViews = legendItemViews;
            if ((_orientation() == Orientation.Horizontal))
            {
                // An existing row set is kept, so items measured again are not regrouped until
                // _init clears it.
                if ((this._rows == null))
                {
                    this._rows = this.buildRows(legendItemViews);
                }
                size.width = this._rows.width;
                size.height = this._rows.height;
                return new _RectangleViewMetricsResult(size);
            }
            if ((this._columns == null))
            {
                this._columns = this.buildColumns(legendItemViews);
            }
            size.width = this._columns.width;
            size.height = this._columns.height;
            return new _RectangleViewMetricsResult(size);
        }
        /// <summary>
        /// Places items starting from the content rectangle's top-left corner. Rows go top to
        /// bottom with items left to right inside each; columns go left to right with items top to
        /// bottom. Nothing is placed if the matching layout was never built.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutInnerContent(render, rectangle, context);
            double x = rectangle.left;
            double y = rectangle.top;
            if ((_orientation() == Orientation.Horizontal))
            {
                if ((this._rows != null))
                {
                    foreach (LegendItemLayoutRow row in this._rows.list)
                    {
                        double ix = x;
                        // Each row passes its tallest symbol height to its items through the
                        // render context.
                        context._legendSymbolSize = DrawingFactory.buildSize(0, row.maxSymbolHeight);
                        foreach (_LegendItemLayoutRect itemLayout in row.items)
                        {
                            IMargin margin = row.margin(itemLayout);
                            // Each item gets its own width and the row height less its top and
                            // bottom margins; the cursor then moves by that width plus both side
                            // margins.
                            itemLayout.view._layout(render, DrawingFactory.buildRectangle(ix + margin.left, y + margin.top, itemLayout.width, row._height() - margin.top - margin.bottom), context);
                            ix += itemLayout.width + margin.left + margin.right;
                        }
                        y += row._height();
                    }
                }
            }
            else
            {
                if ((this._columns != null))
                {
                    foreach (LegendItemLayoutColumn col in this._columns.list)
                    {
                        // Each column passes its widest symbol width to its items through the
                        // render context.
                        context._legendSymbolSize = DrawingFactory.buildSize(col.maxSymbolWidth, 0);
                        double iy = y;
                        foreach (_LegendItemLayoutRect itemLayout in col.items)
                        {
                            IMargin margin = col.margin(itemLayout);
                            // Each item gets the column width less its side margins and its own
                            // height; the cursor then moves by that height plus the top and bottom
                            // margins.
                            itemLayout.view._layout(render, DrawingFactory.buildRectangle(x + margin.left, iy + margin.top, col._width() - margin.left - margin.right, itemLayout.height), context);
                            iy += itemLayout.height + margin.top + margin.bottom;
                        }
                        x += col._width();
                    }
                }
            }
            // Cleared so the shared symbol size does not carry over to later work on the same
            // context.
            context._legendSymbolSize = null;
        }
    }
    /// <summary>
    /// Base class that holds the legend item views and renders and hit-tests whichever list
    /// _layoutedLegendItemViews returns.
    /// </summary>
    public abstract class _ItemizedLegendContentView : _LegendContentView, IItemizedLegendContentView, ILegendContentView, IScrollableView, IRectangleView, IView, IQueryInterface, IRectangleLayoutView, IRectangleViewMetrics
    {
        private readonly System.Collections.Generic.List<ILegendItemView> itemViews;
        public _ItemizedLegendContentView(ILegendView legendView, System.Collections.Generic.List<ILegendItemView> legendItemViews) : base(legendView)
        {
            this.itemViews = legendItemViews;
        }
        public virtual void _init(ISize rect)
        {
        }
        public virtual ISize calcInnerContentSize()
        {
            return null;
        }
        public _ItemizedLegendView _itemizedLegendView()
        {
            // Null when the owning legend is not an _ItemizedLegendView.
            return _owner as _ItemizedLegendView;
        }
        public System.Collections.Generic.List<ILegendItemView> _legendItemViews()
        {
            return this.itemViews;
        }
        /// <summary>
        /// By default this is all item views; the default subclass narrows it to the visible items
        /// from its last measure.
        /// </summary>
        public virtual System.Collections.Generic.List<ILegendItemView> _layoutedLegendItemViews()
        {
            return _legendItemViews();
        }
        /// <summary>
        /// True when any corner of the rotated rectangle falls inside a visible item's rectangle;
        /// an overlap with no corner inside an item returns false.
        /// </summary>
        public override bool _intersectWith(_RectangleShape rotatedRectangle)
        {
            System.Collections.Generic.List<ILegendItemView> legendItemViews = _layoutedLegendItemViews();
            if ((legendItemViews == null))
            {
                return false;
            }
            foreach (ILegendItemView view in legendItemViews)
            {
                if ((view._isVisible()))
                {
                    IRectangle rectangle = view._rectangle();
                    if (rectangle.contains(rotatedRectangle.leftTop) || rectangle.contains(rotatedRectangle.leftBottom) || rectangle.contains(rotatedRectangle.rightTop) || rectangle.contains(rotatedRectangle.rightBottom))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The base content is drawn first, then the visible items in list order, so later items
        /// are drawn after earlier ones.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._renderInnerContent(render, rectangle, context);
            System.Collections.Generic.List<ILegendItemView> legendItemViews = _layoutedLegendItemViews();
            if ((legendItemViews == null))
            {
                return;
            }
            foreach (ILegendItemView view in legendItemViews)
            {
                if ((view._isVisible()))
                {
                    view._render(render, context);
                }
            }
        }
        /// <summary>
        /// The first visible item in list order that returns a non-null result wins; the base
        /// content is tested only when no item is hit.
        /// </summary>
        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            System.Collections.Generic.List<ILegendItemView> legendItemViews = _layoutedLegendItemViews();
            if ((legendItemViews != null))
            {
                foreach (ILegendItemView view in legendItemViews)
                {
                    if ((view._isVisible()))
                    {
                        IHitTestResult result = view._hitTest(point, currentZLevel, prediction);
                        if ((result != null))
                        {
                            return result;
                        }
                    }
                }
            }
            return base._hitTestContent(point, currentZLevel, prediction);
        }
    }
}
