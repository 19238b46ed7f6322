/*
 * Lays out a chart legend's visible items as a single row or a grid of equal slots, and reports
 * the size this needs. Calls run in order: _init clears the results, _measure measures each
 * visible item and picks a content size, and _measureRectangles places one rectangle per item
 * relative to the content origin. _layoutInnerContent then shifts those rectangles by the content
 * rectangle's position and lays out the items. _renderInnerContent draws only once rectangles
 * exist. The list of laid-out items and the rectangles are kept index-aligned, and both are
 * trimmed to the same length.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    public class SjsItemizedLegendContendView : _ItemizedLegendContentView
    {
        public SjsItemizedLegendContendView(ILegendView legendView, List<ILegendItemView> legendItemViews) : base(legendView, legendItemViews)
        {
        }
        /// <summary>
        /// Item slots relative to the content origin, in the same order as
        /// _layoutedLegendItemViewsCache; null until _measure runs.
        /// </summary>
        private List<IRectangle> _rectangles;
        /// <summary>
        /// Visible items in measured order; null before the first _measure, and trimmed to the
        /// rectangle count during layout.
        /// </summary>
        private List<ILegendItemView> _layoutedLegendItemViewsCache;
        public override List<ILegendItemView> _layoutedLegendItemViews()
        {
            return this._layoutedLegendItemViewsCache;
        }

        /// <summary>
        /// The first orientation set wins: the legend's own option, then the plot area's legend
        /// option, then the config's legend option, and last the list view's suggested orientation.
        /// </summary>
        public override Orientation _orientation()
        {
            if (this._legendView()._option.orientation != null)
            {
                return _EnumExtension._toNonNullEnum(this._legendView()._option.orientation, Orientation.Horizontal);
            }

            var opt1 = this._legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if ((opt1 == null ? null : opt1.orientation) != null)
            {
                return _EnumExtension._toNonNullEnum(opt1.orientation, Orientation.Horizontal);
            }

            var opt2 = this._legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            if ((opt2 == null ? null : opt2.orientation) != null)
            {
                return _EnumExtension._toNonNullEnum(opt2.orientation, Orientation.Horizontal);
            }

            var listView = this._legendView()._legendListView() as SjsLegendListView;
            return listView._suggestedOrientation();
        }

        /// <summary>
        /// Size last chosen by _measure, returned by calcInnerContentSize.
        /// </summary>
        private ISize _innerContentSize = null;
        /// <summary>
        /// Clears the measured results so that rendering skips drawing until _measure runs again.
        /// </summary>
        public override void _init(ISize rect)
        {
            this._rectangles = null;
            this._innerContentSize = null;
        }

        public override ISize calcInnerContentSize()
        {
            return this._innerContentSize;
        }
        /// <summary>
        /// Fixed padding of 29 added per item or per line when a dimension is unbounded.
        /// </summary>
        private double _itemSpacing()
        {
            return 5 + 24;
        }
        /// <summary>
        /// A zero or negative dimension yields empty lists and a 0x0 size, so layout and render see
        /// non-null, empty state.
        /// </summary>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize contentSize)
        {
            if (contentSize.width <= 0 || contentSize.height <= 0)
            {
                this._innerContentSize = DrawingFactory.buildSize(0, 0);
                this._layoutedLegendItemViewsCache = new List<ILegendItemView>();
                this._rectangles = new List<IRectangle>();
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
            }

            var measuredLegendItemViewSizeList = new List<ISize>();
            var availableLegendItemViewList = new List<ILegendItemView>();

            foreach (var view in this._legendItemViews())
            {
                if (view._isVisible())
                {
                    availableLegendItemViewList.push(view);
                    // Each item is measured against a fixed 31x31 box, whatever contentSize is.
                    var legendItemViewSize = DrawingFactory.buildSize(31, 31);
                    var metricsResult = view._measure(render, legendItemViewSize);
                    measuredLegendItemViewSizeList.push(metricsResult._size);
                }
            }
            this._layoutedLegendItemViewsCache = availableLegendItemViewList;

            var maxWidth = 0d;
            var maxHeight = 0d;
            var totalWidth = 0d;
            foreach (var size1 in measuredLegendItemViewSizeList)
            {
                maxWidth = Math.max(maxWidth, size1.width);
                maxHeight = Math.max(maxHeight, size1.height);
                totalWidth += size1.width;
            }

            // Only an unbounded dimension makes the legend choose its own size; a finite size is
            // used as given.
            if (!Functions.isFinite(contentSize.width) || !Functions.isFinite(contentSize.height))
            {
                if (this._orientation() == Orientation.Horizontal)
                {
                    var width = contentSize.width;
                    // An infinite width always passes, so a horizontal legend becomes one row of
                    // total width plus 29 per item, capped at the width.
                    if (width >= totalWidth)
                    {
                        contentSize = DrawingFactory.buildSize(
                            Math.min(totalWidth + measuredLegendItemViewSizeList.Count * this._itemSpacing(), width),
                            maxHeight + _itemSpacing());
                    }
                    else
                    {
                        // Wraps by the widest item, then rebalances rows: for 5 items 40 wide in a
                        // width of 170, floor gives 4 per row, ceil(5/4) gives 2 rows, and
                        // ceil(5/2) gives 3 per row, so the size is 120 by twice maxHeight.
                        var itemPerLine = Math.floor(width / maxWidth);
                        if (itemPerLine == 0)
                        {
                            itemPerLine = 1;
                        }

                        itemPerLine = Math.min(itemPerLine, measuredLegendItemViewSizeList.Count);

                        var lineCount = Math.ceil(measuredLegendItemViewSizeList.Count / (double)itemPerLine);
                        itemPerLine = Math.ceil(measuredLegendItemViewSizeList.Count / (double)lineCount);
                        contentSize = DrawingFactory.buildSize(itemPerLine * maxWidth, maxHeight * lineCount);
                    }
                }
                else
                {
                    // The same fitting with the axes swapped: rows come from the height, then
                    // columns are chosen so that each column holds as many items as rows allow.
                    var height = contentSize.height;
                    var lineCount = Math.floor(height / maxHeight);
                    if (lineCount == 0)
                    {
                        lineCount = 1;
                    }

                    lineCount = Math.min(lineCount, measuredLegendItemViewSizeList.Count);

                    var itemPerLine = Math.ceil(measuredLegendItemViewSizeList.Count / (double)lineCount);
                    lineCount = Math.ceil(measuredLegendItemViewSizeList.Count / (double)itemPerLine);
                    contentSize = DrawingFactory.buildSize(itemPerLine * maxWidth, maxHeight * lineCount);
                    // A single column with one item per line gets 29 extra per item in height,
                    // capped at the height, and 29 extra in width.
                    if (itemPerLine == 1 && lineCount == measuredLegendItemViewSizeList.Count)
                    {
                        contentSize.height = Math.min(contentSize.height + measuredLegendItemViewSizeList.Count * this._itemSpacing(), height);
                        contentSize.width += _itemSpacing();
                    }
                }
            }

            // Cloned so that later changes to contentSize don't alter the stored size.
            this._innerContentSize = contentSize.clone();
            this._rectangles = this._measureRectangles(availableLegendItemViewList, measuredLegendItemViewSizeList, contentSize);
            return new _RectangleViewMetricsResult(contentSize);
        }
        /// <summary>
        /// Shares the spare width equally among items, with half a share before the first item: 3
        /// items of total width 90 in a width of 150 give a share of 20, so the items start at 10,
        /// 60 and 110 when each is 30 wide.
        /// </summary>
        private List<IRectangle> _measureSingleLine(List<IRectangle> rectangles, ISize size, double totalWidth)
        {
            var itemWidth = (size.width - totalWidth) / rectangles.Count;
            var left = itemWidth / 2;
            for (var i = 0; i < rectangles.Count; i++)
            {
                var v = rectangles.get(i);
                this._layoutRectangle(v, left, 0, v.width, size.height);
                left += v.width + itemWidth;
            }
            return rectangles;
        }

        private List<IRectangle> _measureRectangles(List<ILegendItemView> availableLegendItemViewList, List<ISize> measuredLegendItemViewSizeList, ISize size)
        {
            // Rectangles start at the origin with each item's measured size; placement fills in
            // the positions.
            var rectangles = measuredLegendItemViewSizeList.map(x => DrawingFactory.buildRectangle(0, 0, x.width, x.height));

            var maxWidth = 0d;
            var maxHeight = 0d;
            var totalWidth = 0d;

            foreach (var size1 in measuredLegendItemViewSizeList)
            {
                maxWidth = Math.max(maxWidth, size1.width);
                maxHeight = Math.max(maxHeight, size1.height);
                totalWidth += size1.width;
            }

            // When every item fits side by side, each keeps its own width instead of taking a grid
            // slot.
            if (size.width >= totalWidth)
            {
                return this._measureSingleLine(rectangles, size, totalWidth);
            }

            // Slots are maxWidth by maxHeight. If even one slot doesn't fit, a single slot is
            // shrunk to the available extent.
            var realItemsPerLine = this._ceiledFixedDivide(size.width, maxWidth);
            if (realItemsPerLine == 0 && size.width > 0)
            {
                realItemsPerLine = 1;
                maxWidth = size.width;
            }

            var realLineCount = this._ceiledFixedDivide(size.height, maxHeight);
            if (realLineCount == 0 && size.height > 0)
            {
                realLineCount = 1;
                maxHeight = size.height;
            }

            // Items per line never exceed the item count or the count spread over the lines, and
            // lines never exceed what those items need.
            realItemsPerLine = Math.min(realItemsPerLine, availableLegendItemViewList.Count);
            realItemsPerLine = Math.min(Math.ceil(availableLegendItemViewList.Count / realLineCount), realItemsPerLine);
            realLineCount = Math.min(realLineCount, Math.ceil(availableLegendItemViewList.Count / realItemsPerLine));

            // Spare space per slot, split as half before the first slot and a full share between
            // slots, which centres the grid.
            var width = (size.width - realItemsPerLine * maxWidth) / realItemsPerLine;
            var height = (size.height - realLineCount * maxHeight) / realLineCount;

            var top = height / 2;
            for (var i = 0; i < realLineCount; i++)
            {
                var left = width / 2;
                for (var j = 0; j < realItemsPerLine; j++)
                {
                    // The last line may be partly filled.
                    if (i * realItemsPerLine + j >= availableLegendItemViewList.Count)
                    {
                        break;
                    }

                    var v = rectangles.get(i * realItemsPerLine + j);
                    this._layoutRectangle(v, left, top, maxWidth, maxHeight);
                    left += maxWidth + width;
                }

                top += maxHeight + height;
            }
            // Items beyond lines times items per line get no rectangle and are dropped here and
            // from the item cache during layout.
            rectangles.setLength((int)Math.min(realLineCount * realItemsPerLine, availableLegendItemViewList.Count));
            return rectangles;
        }

        /// <summary>
        /// Floors a/b unless the quotient lies within epsilon1 below its ceiling, so a quotient
        /// like 2.9999999 from rounding counts as 3, while 130/40 = 3.25 gives 3.
        /// </summary>
        private double _ceiledFixedDivide(double a, double b)
        {
            var c = a / b;
            if (Math.abs(Math.ceil(c) - c) < _Constants.epsilon1)
            {
                return Math.ceil(c);
            }

            return Math.floor(c);
        }

        /// <summary>
        /// Centres the rectangle vertically in its slot using its unclipped height, then clips it
        /// to the slot's width and height.
        /// </summary>
        private void _layoutRectangle(IRectangle rect, double left, double top, double maxWidth, double maxHeight)
        {
            rect.left = left;
            rect.top = top + (maxHeight - rect.height) / 2;
            if (rect.width > maxWidth)
            {
                rect.width = maxWidth;
            }
            if (rect.height > maxHeight)
            {
                rect.height = maxHeight;
            }
        }

        /// <summary>
        /// Needs _measure to have run first, because it reads the rectangles and item cache that
        /// _measure fills.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._rectangles == null)
            {
                return;
            }

            var offsetX = rectangle.left;
            var offsetY = rectangle.top;

            // Aligns the item list with the rectangles so items dropped by the grid are not laid
            // out.
            this._layoutedLegendItemViewsCache.setLength(this._rectangles.Count);
            var availableLegendItems = this._layoutedLegendItemViewsCache;
            for (var i = 0; i < availableLegendItems.Count; i++)
            {
                var legendItem = availableLegendItems.get(i);
                var rect = this._rectangles.get(i);
                // Rectangles are moved in place from content-relative to absolute coordinates.
                rect.left += offsetX;
                rect.top += offsetY;
                legendItem._layout(render, rect, context);
            }
        }

        /// <summary>
        /// Draws nothing until _measure has produced rectangles.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._rectangles == null)
            {
                return;
            }

            base._renderInnerContent(render, rectangle, context);
        }
    }
}
