/*
 * Holds one column of legend items and keeps its size in step with its contents. `push`, `insert`
 * and `pop` change the item list, then call the parent `_LegendItemLayoutColumns.onColumChange` to
 * re-total the whole group, and call `_calculateSize` to recompute this column's width, height and
 * widest symbol. Default margins depend on the parent's title position and on where this column
 * and item sit.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LegendItemLayoutColumn : _LegendItemLayoutBar
	{
		private _LegendItemLayoutColumns _parent;
		private double _maxSymbolWidth;

		public _LegendItemLayoutColumn(_LegendItemLayoutColumns parent)
		{
			maxSymbolWidth = 0.0;
			this.parent = parent;
		}

		public _LegendItemLayoutColumns parent
		{
			get => _parent;
			private set => _parent = value;
		}
		public double maxSymbolWidth
		{
			get => _maxSymbolWidth;
			set => _maxSymbolWidth = value;
		}

		/// <summary>
		/// With no custom margin, the margins start from the constructor values. The title side
		/// gets 29 only at the outer edge it touches. The first column's left and the first item's
		/// top drop to 0 unless the title is on that side. For example, with the title on the
		/// Right, the last column gets a right margin of 29. The first item of the first column
		/// also has its left and top set to 0.
		/// </summary>
		public IMargin margin(_LegendItemLayoutRect element)
		{
			var customMargin = _itemMargin(element);
			if (customMargin == null)
			{
				var margin = new _Margin(29.0, 29.0, 0.0, 0.0);
				var titlePosition = parent.titlePosition;
				var list = parent.list;
				if (titlePosition == Options.Position.Right && list.get(list.Count - 1) == this) {
					margin.right = 29.0;
				}
				if (titlePosition == Options.Position.Bottom && items.get(items.Count - 1) == element) {
					margin.bottom = 29.0;
				}
				if (titlePosition == Options.Position.Left && list.get(0) == this) {
					margin.left = 29.0;
				}
				if (titlePosition == Options.Position.Top && items.get(0) == element) {
					margin.top = 29.0;
				}
				if (titlePosition != Options.Position.Left && list.get(0) == this) {
					margin.left = 0.0;
				}
				if (titlePosition != Options.Position.Top && items.get(0) == element) {
					margin.top = 0.0;
				}
				return margin;
			}
			return customMargin;
		}

		/// <summary>
		/// Height is the sum of every item's height plus its top and bottom margins. For example,
		/// items of height 10 and 12, with margins of top 0/bottom 5 and top 5/bottom 5, give 37.
		/// </summary>
		private double _height()
		{
			var height = 0.0;
			foreach (var element in items)
			{
				var margin = this.margin(element);
				height += element.height + margin.top + margin.bottom;
			}
			return height;
		}

		/// <summary>
		/// Width is the widest single item including its left and right margins, not a sum. An
		/// empty column gives 0.
		/// </summary>
		private double _itemsWidth()
		{
			var maxWidth = 0.0;
			var width = 0.0;
			foreach (var element in items)
			{
				var margin = this.margin(element);
				width = element.width + margin.left + margin.right;
				if (width > maxWidth) {
					maxWidth = width;
				}
			}
			return maxWidth;
		}

		/// <summary>
		/// Largest symbol width among the items, or 0 when the column is empty.
		/// </summary>
		private double _symbolWidth()
		{
			var width = 0.0;
			var symbolWidth = 0.0;
			foreach (var element in items)
			{
				symbolWidth = element.view.symbolSize.width;
				if (symbolWidth > width) {
					width = symbolWidth;
				}
			}
			return width;
		}
		private void _calculateSize()
		{
			this.width = this._itemsWidth();
			this.height = this._height();
			this.maxSymbolWidth = this._symbolWidth();
		}

		/// <summary>
		/// The clone keeps the same parent and copies the stored sizes without recomputing them.
		/// </summary>
		public override Object _clone()
		{
			return new _LegendItemLayoutColumn(parent)
			{
				items = items.slice(0),
				width = width,
				height = height,
				maxSymbolWidth = maxSymbolWidth
			};
		}

		public override void insert(_LegendItemLayoutRect rect)
		{
			var self = this;
			self.items.splice(0, 0, rect);
			parent.onColumChange();
			_calculateSize();
		}

		public override void push(_LegendItemLayoutRect rect)
		{
			var self = this;
			self.items.push(rect);
			parent.onColumChange();
			_calculateSize();
		}

		/// <summary>
		/// Returns null on an empty column, and leaves the sizes and the parent unchanged in that
		/// case.
		/// </summary>
		public override _LegendItemLayoutRect pop()
		{
			var self = this;
			if (self != null) {
				if (self.items.Count > 0) {
					var returnObj = self.items.pop();
					_calculateSize();
					parent.onColumChange();
					return returnObj;
				}
			}
			return null;
		}

		/// <summary>
		/// When symbols are not contained in item widths, the widest symbol is added. For example,
		/// width 80 and `maxSymbolWidth` 12 give 92.
		/// </summary>
		public double _width()
		{
			if (parent.symbolContained) {
				return width;
			}
			return width + maxSymbolWidth;
		}
	}
}
