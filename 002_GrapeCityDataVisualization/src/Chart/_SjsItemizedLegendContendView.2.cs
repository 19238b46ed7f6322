/*
 * Measures and positions the visible items of an itemized legend, either in one row or in a grid.
 * _measure gathers the visible item views and their measured sizes, and grows the content size
 * from those sizes when the offered size is not finite. It then calls layoutItems to build item
 * rectangles relative to the content origin and stores them with the item views in fields.
 * _layoutInnerContent later moves those rectangles by the content rectangle's origin and lays each
 * item out. _init clears the stored rectangles and size, so layout and render do nothing until
 * _measure has run.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
	public class _SjsItemizedLegendContendView : _ItemizedLegendContentView
	{
		/// <summary>
		/// Item rectangles relative to the content origin, in the same order as _layoutedItemViews;
		/// null after _init, which makes layout and render return early.
		/// </summary>
		private List<IRectangle> _itemRectangles;
		private List<ILegendItemView> _layoutedItemViews;
		private ISize _innerContentSize;
		public _SjsItemizedLegendContendView(ILegendView legendView, List<ILegendItemView> legendItemViews) : base(legendView, legendItemViews)
		{
		}
		public override List<ILegendItemView> _layoutedLegendItemViews()
		{
			return this._layoutedItemViews;
		}
		public override Orientation _orientation()
		{
			// Orientation is taken from the first non-null of: the legend's own option, the plot
			// area's legend option, then the config's legend option; if all are null, the legend
			// list view's suggestion is used.
			var orientation = _legendView()._option.orientation;
			if (orientation == null)
			{
				orientation = _legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.orientation;
			}
			if (orientation == null)
			{
				orientation = _legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.orientation;
			}
			if (orientation == null)
			{
				return (_legendView()._legendListView() as _SjsLegendListView)._suggestedOrientation();
			}
			// The found value is converted, with Vertical passed as the fallback.
			return _EnumExtension._toNonNullEnum<Orientation>(orientation, Orientation.Vertical);
		}
		public override void _init(ISize rect)
		{
			this._itemRectangles = null;
			this._innerContentSize = null;
		}
		public override ISize calcInnerContentSize()
		{
			return this._innerContentSize;
		}
		double itemPadding()
		{
			// Extra space added once per item along the main axis, and once across it, when the
			// content size is grown in _measure.
			return 29d;
		}
		public override IRectangleViewMetricsResult _measure(IRender render, ISize contentSize)
		{
			// An empty or negative area gives empty lists and a zero size, so the layout loops
			// have nothing to place.
			if (contentSize.width <= 0 || contentSize.height <= 0)
			{
				this._innerContentSize = DrawingFactory.buildSize(0, 0);
				this._layoutedItemViews = new List<ILegendItemView>();
				this._itemRectangles = new List<IRectangle>();
				return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
			}
			var markerContentSizeList = new List<ISize>();
			var layoutedLegendItemViews = new List<ILegendItemView>();
			foreach (var legendItemView in _legendItemViews())
			{
				if (legendItemView._isVisible())
				{
					layoutedLegendItemViews.push(legendItemView);
					var metrics = legendItemView._measure(render, contentSize);
					markerContentSizeList.push(metrics._size);
				}
			}
			this._layoutedItemViews = layoutedLegendItemViews;
			var markerMaxWidth = 0d;
			var markerMaxHeight = 0d;
			var markerTotalWidth = 0d;
			foreach (var markerSize in markerContentSizeList)
			{
				markerMaxWidth = Math.max(markerMaxWidth, markerSize.width);
				markerMaxHeight = Math.max(markerMaxHeight, markerSize.height);
				markerTotalWidth = markerTotalWidth + markerSize.width;
			}
			// The size is recomputed only when a dimension is not finite; a finite size is used as
			// given.
			if (!Functions.isFinite(contentSize.width) || !Functions.isFinite(contentSize.height))
			{
				if (_orientation() == Orientation.Horizontal)
				{
					var availableWidth = contentSize.width;
					if (availableWidth < markerTotalWidth)
					{
						// Wrap into rows, then balance them: width 100, item width 40 and 5 items
						// give floor(2.5)=2 columns, ceil(5/2)=3 lines, ceil(5/3)=2 columns, so 80
						// by 3 item heights. With 4 items and room for 3 columns, the columns drop
						// to 2 so the rows hold 2+2, not 3+1.
						var columnCountPerLine = Math.floor(availableWidth / markerMaxWidth);
						if (columnCountPerLine == 0)
						{
							columnCountPerLine = 1;
						}
						columnCountPerLine = Math.min(columnCountPerLine, markerContentSizeList.Count);
						var lineCount = Math.ceil(markerContentSizeList.Count / columnCountPerLine);
						columnCountPerLine = Math.ceil(markerContentSizeList.Count / lineCount);
						contentSize = DrawingFactory.buildSize(columnCountPerLine * markerMaxWidth, markerMaxHeight * lineCount);
					}
					else
					{
						// With an infinite width, three items of width 40 and height 20 give a
						// width of 120 + 3*29 = 207 and a height of 49.
						contentSize = DrawingFactory.buildSize(Math.min(markerTotalWidth + markerContentSizeList.Count * this.itemPadding(), availableWidth), markerMaxHeight + this.itemPadding());
					}
				}
				else
				{
					var availableHeight = contentSize.height;
					// Same balancing down columns; an infinite height makes floor give Infinity,
					// which is capped to the item count, so every item sits in one column.
					var lineCountPerColumn = Math.floor(availableHeight / markerMaxHeight);
					if (lineCountPerColumn == 0)
					{
						lineCountPerColumn = 1;
					}
					lineCountPerColumn = Math.min(lineCountPerColumn, markerContentSizeList.Count);
					var columnCount = Math.ceil(markerContentSizeList.Count / lineCountPerColumn);
					lineCountPerColumn = Math.ceil(markerContentSizeList.Count / columnCount);
					contentSize = DrawingFactory.buildSize(columnCount * markerMaxWidth, markerMaxHeight * lineCountPerColumn);
					// Only a single column that holds every item gets the extra padding, with the
					// height kept within the available height.
					if (lineCountPerColumn == markerContentSizeList.Count && columnCount == 1)
					{
						contentSize.height = Math.min(contentSize.height + markerContentSizeList.Count * this.itemPadding(), availableHeight);
						contentSize.width = contentSize.width + this.itemPadding();
					}
				}
			}
			this._innerContentSize = contentSize.clone();
			this._itemRectangles = this.layoutItems(layoutedLegendItemViews, markerContentSizeList, contentSize);
			return new _RectangleViewMetricsResult(contentSize);
		}
		/// <summary>
		/// Leftover width is split equally between items: half a gap before the first and after the
		/// last. Width 200, items totalling 140, 3 items: gap 20, so the lefts are 10, 10+w1+20 and
		/// so on. Each item is centred vertically in the full height.
		/// </summary>
		List<IRectangle> layoutInSingleRow(List<IRectangle> rectangles, ISize contentSize, double markerTotalWidth)
		{
			var availableHeight = contentSize.height;
			var itemSpacing = (contentSize.width - markerTotalWidth) / rectangles.Count;
			var offsetHorzForItem = itemSpacing / 2;
			for (var index = 0; index < rectangles.Count; index = index + 1)
			{
				var rectangle = rectangles.get(index);
				this.placeRectangle(rectangle, offsetHorzForItem, 0, rectangle.width, availableHeight);
				offsetHorzForItem = offsetHorzForItem + rectangle.width + itemSpacing;
			}
			return rectangles;
		}
		List<IRectangle> layoutItems(List<ILegendItemView> layoutedLegendItemViews, List<ISize> markerContentSizeList, ISize contentSize)
		{
			var rectangles = markerContentSizeList.map(s => DrawingFactory.buildRectangle(0, 0, s.width, s.height));
			var markerMaxWidth = 0d;
			var markerMaxHeight = 0d;
			var markerTotalWidth = 0d;
			foreach (var markerSize in markerContentSizeList)
			{
				markerMaxWidth = Math.max(markerMaxWidth, markerSize.width);
				markerMaxHeight = Math.max(markerMaxHeight, markerSize.height);
				markerTotalWidth = markerTotalWidth + markerSize.width;
			}
			// If every item fits side by side, the single-row layout is used and no item is
			// dropped.
			if (contentSize.width >= markerTotalWidth)
			{
				return this.layoutInSingleRow(rectangles, contentSize, markerTotalWidth);
			}
			// If no full cell fits but some width remains, one column is used and the cell shrinks
			// to the content width, so placeRectangle clips the items.
			var columnCountInFirstRow = this.countFitting(contentSize.width, markerMaxWidth);
			if (columnCountInFirstRow == 0 && contentSize.width > 0)
			{
				columnCountInFirstRow = 1;
				markerMaxWidth = contentSize.width;
			}
			var rowCountInFirstColumn = this.countFitting(contentSize.height, markerMaxHeight);
			if (rowCountInFirstColumn == 0 && contentSize.height > 0)
			{
				rowCountInFirstColumn = 1;
				markerMaxHeight = contentSize.height;
			}
			// Balance rows and columns against the item count: 5 items with room for 3 columns and
			// 4 rows give 3 columns, min(4, ceil(5/3))=2 rows, then min(ceil(5/2),3)=3 columns.
			columnCountInFirstRow = Math.min(columnCountInFirstRow, layoutedLegendItemViews.Count);
			rowCountInFirstColumn = Math.min(rowCountInFirstColumn, Math.ceil(layoutedLegendItemViews.Count / columnCountInFirstRow));
			columnCountInFirstRow = Math.min(Math.ceil(layoutedLegendItemViews.Count / rowCountInFirstColumn), columnCountInFirstRow);
			// The gap per column, with half of it before the first column; the vertical gap below
			// works the same way.
			var offsetHorzForItem = (contentSize.width - columnCountInFirstRow * markerMaxWidth) / columnCountInFirstRow;
			var itemSpacingVert = (contentSize.height - rowCountInFirstColumn * markerMaxHeight) / rowCountInFirstColumn;
			var offsetVertForItem = itemSpacingVert / 2;
			for (var rowIndex = 0; rowIndex < rowCountInFirstColumn; rowIndex = rowIndex + 1)
			{
				var offsetHorzForItem2 = offsetHorzForItem / 2;
				for (var columnIndex = 0; columnIndex < columnCountInFirstRow; columnIndex = columnIndex + 1)
				{
					// The last row may be partly filled.
					if (rowIndex * columnCountInFirstRow + columnIndex >= layoutedLegendItemViews.Count)
					{
						break;
					}
					var rectangle = rectangles.get((int)(rowIndex * columnCountInFirstRow + columnIndex));
					this.placeRectangle(rectangle, offsetHorzForItem2, offsetVertForItem, markerMaxWidth, markerMaxHeight);
					offsetHorzForItem2 = offsetHorzForItem2 + markerMaxWidth + offsetHorzForItem;
				}
				offsetVertForItem = offsetVertForItem + markerMaxHeight + itemSpacingVert;
			}
			// Items beyond rows*columns get no rectangle: 10 items in a 2 by 3 grid keep 6.
			rectangles.setLength((int)Math.min(rowCountInFirstColumn * columnCountInFirstRow, layoutedLegendItemViews.Count));
			return rectangles;
		}
		double countFitting(double available, double itemSize)
		{
			// A ratio just below a whole number, within 1E-10, counts as that number, so floating
			// error such as 2.9999999999999 still gives 3.
			var ratio = available / itemSize;
			if (Math.abs(Math.ceil(ratio) - ratio) < 1E-10)
			{
				return Math.ceil(ratio);
			}
			return Math.floor(ratio);
		}
		void placeRectangle(IRectangle rectangle, double left, double top, double maxWidth, double maxHeight)
		{
			rectangle.left = left;
			// The item is centred vertically in a cell of maxHeight and clipped to the cell's
			// width and height.
			rectangle.top = top + (maxHeight - rectangle.height) / 2;
			if (rectangle.width > maxWidth)
			{
				rectangle.width = maxWidth;
			}
			if (rectangle.height > maxHeight)
			{
				rectangle.height = maxHeight;
			}
		}
		protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			if (this._itemRectangles == null)
			{
				return;
			}
			var offsetHorz = rectangle.left;
			var offsetVert = rectangle.top;
			var layoutedLegendItemViews = this._layoutedItemViews;
			// The item views are cut to the rectangle count, so items that layoutItems dropped are
			// not laid out; the local variable refers to the same list, so the loop sees the cut
			// length.
			this._layoutedItemViews.setLength(this._itemRectangles.Count);
			for (var index = 0; index < layoutedLegendItemViews.Count; index = index + 1)
			{
				var legendItemView = layoutedLegendItemViews.get(index);
				var rectangle2 = this._itemRectangles.get(index);
				// Offsets are added to the stored rectangles in place, so each layout pass relies
				// on a fresh _measure.
				rectangle2.left = rectangle2.left + offsetHorz;
				rectangle2.top = rectangle2.top + offsetVert;
				legendItemView._layout(render, rectangle2, context);
			}
		}
		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// Nothing is drawn before _measure has stored rectangles.
			if (this._itemRectangles == null)
			{
				return;
			}
			base._renderInnerContent(render, rectangle, context);
		}
	}
}
