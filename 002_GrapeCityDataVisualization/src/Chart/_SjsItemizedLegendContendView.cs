/*
 * Arranges the visible items of an itemized legend inside the legend's content area, either in one
 * left-to-right run or in a grid. _measure measures each visible item against a 30-by-30 size.
 * When a content bound is infinite, it replaces that size with one derived from the items and the
 * current orientation. It then stores per-item rectangles relative to the content origin.
 * _layoutInnerContent shifts those stored rectangles to the content rectangle's position and lays
 * each item out in its rectangle. _init clears the stored state, so layout and render do nothing
 * until _measure runs again.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SjsItemizedLegendContendView : _ItemizedLegendContentView
	{
		/// <summary>
		/// Positions are relative to the content origin after _measure; _layoutInnerContent adds
		/// the content offset to these same objects in place.
		/// </summary>
		private List<IRectangle> _arrangedItemRectangles;
		private List<ILegendItemView> _visibleItemViews;
		private ISize _innerContentSize;

		public _SjsItemizedLegendContendView(ILegendView legendView, List<ILegendItemView> legendItemViews) : base(legendView, legendItemViews)
		{
		}

		public override List<ILegendItemView> _layoutedLegendItemViews()
		{
			return this._visibleItemViews;
		}

		/// <summary>
		/// The first orientation that is set wins: the legend view's own option, then the plot
		/// area's legend option, then the config-level legend option, and otherwise the list view's
		/// suggestion.
		/// </summary>
		public override Orientation _orientation()
		{
			if (this._legendView()._option.orientation != null)
			{
				return (Orientation)this._legendView()._option.orientation;
			}
			else if (this._legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.orientation != null)
			{
				return (Orientation)this._legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend.orientation;
			}
			else if (this._legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.orientation != null)
			{
				return (Orientation)this._legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend.orientation;
			}
			else
			{
				return (this._legendView()._legendListView() as _SjsLegendListView)._suggestedOrientation();
			}
		}
		public override void _init(ISize rect)
		{
			this._arrangedItemRectangles = null;
			this._innerContentSize = null;
		}

		public override ISize calcInnerContentSize()
		{
			return this._innerContentSize;
		}

		/// <summary>
		/// Sums to 29 and is added as padding per item in the derived sizes of _measure.
		/// </summary>
		private double __itemHorizontalPadding()
		{
			return 3 + 8 + 5 + 8 + 5;
		}

		public override IRectangleViewMetricsResult _measure(IRender render, ISize contentSize)
		{

			// An empty or negative area leaves empty lists, so layout iterates nothing and the
			// reported size is zero.
			if (contentSize.width <= 0 || contentSize.height <= 0)
			{
				this._innerContentSize = DrawingFactory.buildSize(0, 0);
				_visibleItemViews = new List<ILegendItemView>();
				_arrangedItemRectangles = new List<IRectangle>();
				return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
			}

			var itemSizes = new List<ISize>();
			var visibleItemViews = new List<ILegendItemView>();
			foreach (var itemView in this._legendItemViews())
			{
				if (itemView._isVisible())
				{
					visibleItemViews.push(itemView);
					// Every visible item gets the same 30-by-30 measuring size, and the size each
					// item reports is what is arranged.
					var itemViewSize = DrawingFactory.buildSize(30, 30);
					var itemViewMetricsResult = itemView._measure(render, itemViewSize);
					itemSizes.push(itemViewMetricsResult._size);
				}
			}

			this._visibleItemViews = visibleItemViews;

			double maxItemWidth = 0;
			double maxItemHeight = 0;
			double totalItemWidth = 0;
			foreach (var size in itemSizes)
			{
				maxItemWidth = Math.max(maxItemWidth, size.width);
				maxItemHeight = Math.max(maxItemHeight, size.height);
				totalItemWidth += size.width;
			}
			// Finite bounds are used unchanged; only an infinite width or height is replaced by a
			// size derived from the items.
			if (!Functions.isFinite(contentSize.width) || !Functions.isFinite(contentSize.height))
			{
				if (this._orientation() == Orientation.Horizontal)
				{
					double contentWidth = contentSize.width;
					// Widths 40, 50 and 30 give a total of 120. With an infinite width this gives
					// min(120 + 3 × 29, ∞) = 207 wide and the tallest item plus 29 high.
					if (contentWidth >= totalItemWidth)
					{
						contentSize = DrawingFactory.buildSize(Math.min(totalItemWidth + itemSizes.Count * __itemHorizontalPadding(), contentWidth),
																maxItemHeight + __itemHorizontalPadding());
					}
					else
					{
						// With a width of 100, a widest item of 40 and 5 items, this gives
						// floor(2.5) = 2 columns and ceil(5/2) = 3 rows. Columns are recomputed as
						// ceil(5/3) = 2, so the size is 80 wide by three item heights.
						double numberOfColumns = Math.floor(contentWidth / maxItemWidth);
						if (numberOfColumns == 0)
							numberOfColumns = 1;
						numberOfColumns = Math.min(numberOfColumns, itemSizes.Count);

						double numberOfRows = Math.ceil(itemSizes.Count / numberOfColumns);
						numberOfColumns = Math.ceil(itemSizes.Count / numberOfRows);

						contentSize = DrawingFactory.buildSize(numberOfColumns * maxItemWidth, maxItemHeight * numberOfRows);
					}

				}
				else //vertical 
				{

					var contentHeight = contentSize.height;

					// With a height of 100, a tallest item of 20 and 3 items, the rows are capped
					// to 3, which gives 1 column. The single-column branch then sets the height to
					// min(60 + 87, 100) = 100.
					double numberOfRows = Math.floor(contentHeight / maxItemHeight);
					if (numberOfRows == 0)
					{
						numberOfRows = 1;
					}

					numberOfRows = Math.min(numberOfRows, itemSizes.Count);

					var numberOfColumns = Math.ceil(itemSizes.Count / numberOfRows);
					numberOfRows = Math.ceil(itemSizes.Count / numberOfColumns);
					contentSize = DrawingFactory.buildSize(numberOfColumns * maxItemWidth, maxItemHeight * numberOfRows);

					if (numberOfColumns == 1 && numberOfRows == itemSizes.Count)
					{
						contentSize.height = Math.min(contentSize.height + itemSizes.Count * this.__itemHorizontalPadding(), contentHeight);
						contentSize.width += this.__itemHorizontalPadding(); // 因为最后一行内容距离容器边界处没有水平间距
					}
				}
			}

			// The stored size is a clone, so the arranging step and the returned result cannot
			// alter it.
			this._innerContentSize = contentSize.clone();
			this._arrangedItemRectangles = this.__arrangeItemSize(visibleItemViews, itemSizes, contentSize);

			return new _RectangleViewMetricsResult(contentSize);
		}

		/// <summary>
		/// Places all items in one row at their own widths. Leftover width is split into equal
		/// gaps, and the first item starts at 1/24 of a gap. With a width of 207, a total of 120
		/// and 3 items, the gap is 29 and the first left is about 1.21. The second item starts 40 +
		/// 29 further on.
		/// </summary>
		private List<IRectangle> __arrangeItemSizeInContinuity(List<IRectangle> sizes, ISize constraintSize, double allWidth)
		{
			double itemWidthAverage = constraintSize.height;
			double horizontalGap = (constraintSize.width - allWidth) / sizes.Count;

			double totalPrefixItemSizeWidth = horizontalGap / 24;//隔日隔色的图标的左右间距是子图标的左右内边距的1/24

			for (int index = 0; index < sizes.Count; index++)
			{
				var itemSize = sizes[index];

				this.__arrangeItemSizeWithBounds(itemSize, totalPrefixItemSizeWidth, 0, itemSize.width, itemWidthAverage);

				totalPrefixItemSizeWidth += itemSize.width + horizontalGap;
			}

			return sizes;
		}
        /// <summary>
        /// Uses the single-row path when the summed widths fit. Otherwise it builds a row-major
        /// grid of equal cells sized to the widest and tallest item, and places items until the
        /// grid is full.
        /// </summary>
        private List<IRectangle> __arrangeItemSize(List<ILegendItemView> items, List<ISize> sizes, ISize constraintSize)
		{
			var arrangedItemRectangles = sizes.map<IRectangle, ISize>(size => DrawingFactory.buildRectangle(0, 0, size.width, size.height));

			double maxItemWidth = 0;
			double maxItemHeight = 0;
			double allWidth = 0;

			foreach (var size in sizes)
			{
				maxItemWidth = Math.max(maxItemWidth, size.width);
				maxItemHeight = Math.max(maxItemHeight, size.height);
				allWidth += size.width;
			}

			if (constraintSize.width >= allWidth)
			{
				return this.__arrangeItemSizeInContinuity(arrangedItemRectangles, constraintSize, allWidth);
			}

			// When even one cell does not fit but there is positive space, one column or row is
			// used and the cell shrinks to the available space.
			var numberOfColumns = this.__getBestNumber(constraintSize.width, maxItemWidth);
			if (numberOfColumns == 0 && constraintSize.width > 0)
			{
				numberOfColumns = 1;
				maxItemWidth = constraintSize.width;
			}

			var numberOfRows = this.__getBestNumber(constraintSize.height, maxItemHeight);
			if (numberOfRows == 0 && constraintSize.height > 0)
			{
				numberOfRows = 1;
				maxItemHeight = constraintSize.height;
			}


			// Take a width of 100, a height of 50, cells of 40 by 20 and 5 items. This gives 2
			// columns and 2 rows, a horizontal gap of 10 and a vertical gap of 5. Only 4 items are
			// kept by the setLength below.
			numberOfColumns = Math.min(numberOfColumns, items.Count);

			numberOfRows = Math.min(numberOfRows, Math.ceil(items.Count / numberOfColumns));
			numberOfColumns = Math.min(Math.ceil(items.Count / numberOfRows), numberOfColumns);

			var horizontalGap = (constraintSize.width - numberOfColumns * maxItemWidth) / numberOfColumns;
			var verticalGap = (constraintSize.height - numberOfRows * maxItemHeight) / numberOfRows;
			var totalPrefixItemSizeHeight = verticalGap / 24;

			for (var rowIndex = 0; rowIndex < numberOfRows; rowIndex++)
			{
				var totalPrefixItemSizeWidth = horizontalGap / 24;//隔日隔色的图标的左右间距是子图标的左右内边距的1/24

				for (var columnIndex = 0; columnIndex < numberOfColumns; columnIndex++)
				{
					if (rowIndex * numberOfColumns + columnIndex >= items.Count)
					{
						break;
					}
					var itemSize = arrangedItemRectangles.get(rowIndex * numberOfColumns + columnIndex);

					this.__arrangeItemSizeWithBounds(itemSize, totalPrefixItemSizeWidth, totalPrefixItemSizeHeight,
						maxItemWidth, maxItemHeight);

					totalPrefixItemSizeWidth += maxItemWidth + horizontalGap;
				}

				totalPrefixItemSizeHeight += maxItemHeight + verticalGap;
			}

			// Items beyond the grid's capacity are dropped here, and _layoutInnerContent trims the
			// visible views to the same count.
			arrangedItemRectangles.setLength((int)Math.min(numberOfRows * numberOfColumns, items.Count));
			return arrangedItemRectangles;
		}

		/// <summary>
		/// Returns how many whole units fit in total. A quotient within 1e-14 below the next
		/// integer counts as that integer, to absorb floating-point error; 2.5 gives 2.
		/// </summary>
		private double __getBestNumber(double total, double numberSubUnit)
		{
			var count = total / numberSubUnit;
			if (Math.abs(Math.ceil(count) - count) < 0.00000000000001)
			{
				return Math.ceil(count);
			}
			return Math.floor(count);
		}

		/// <summary>
		/// The top is pushed down by 1/24 of the difference between the cell height and the item
		/// height. Width and height are clipped to the cell, and the item is never enlarged.
		/// </summary>
		private void __arrangeItemSizeWithBounds(IRectangle itemSize, double begin, double begin2, double maxItemWidth, double maxItemHeight)
		{
			itemSize.left = begin;
			itemSize.top = begin2 + (maxItemHeight - itemSize.height) / 24;
			if (itemSize.width > maxItemWidth)
			{
				itemSize.width = maxItemWidth;
			}
			if (itemSize.height > maxItemHeight)
			{
				itemSize.height = maxItemHeight;
			}
		}

		/// <summary>
		/// Does nothing until _measure has stored rectangles.
		/// </summary>
		protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			if (this._arrangedItemRectangles == null)
			{
				return;
			}
			var left = rectangle.left;
			var top = rectangle.top;

			var arrangedItemRects = this._arrangedItemRectangles;
			// Keeps the views paired index-for-index with the rectangles that survived the grid
			// truncation.
			this._visibleItemViews.setLength(arrangedItemRects.Count);

			for (var index = 0; index < this._visibleItemViews.Count; index++)
			{
				var itemView = this._visibleItemViews[index];
				var itemRect = this._arrangedItemRectangles[index];

				itemRect.left += left;
				itemRect.top += top;
				itemView._layout(render, itemRect, context);
			}
		}

		/// <summary>
		/// Rendering is skipped, like layout, until a measure has produced rectangles.
		/// </summary>
		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			if (this._arrangedItemRectangles == null)
			{
				return;
			}

			base._renderInnerContent(render, rectangle, context);
		}
	}
}
