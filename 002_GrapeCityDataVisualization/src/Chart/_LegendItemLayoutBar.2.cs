/*
 * Defines the common base for a legend layout bar: a list of item rects plus a width and height,
 * which subclasses keep current as items are pushed, inserted or popped.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _LegendItemLayoutBar
	{
		private List<_LegendItemLayoutRect> _items;
		private double _width;
		private double _height;

		public List<_LegendItemLayoutRect> items
		{
			get => _items;
			set => _items = value;
		}
		public double width
		{
			get => _width;
			set => _width = value;
		}
		public double height
		{
			get => _height;
			set => _height = value;
		}

		public _LegendItemLayoutBar()
		{
			items = new List<_LegendItemLayoutRect>();
			width = 0;
			height = 0;
		}

		public abstract Object _clone();

		/// <summary>
		/// Returns the custom margin set on the item's view; `_LegendItemLayoutColumn.margin`
		/// treats a null result as "use the default margins".
		/// </summary>
		protected IMargin _itemMargin(_LegendItemLayoutRect element)
		{
			return element.view._itemMargin();
		}

		public abstract _LegendItemLayoutRect pop();
		public abstract void push(_LegendItemLayoutRect rect);
		public abstract void insert(_LegendItemLayoutRect rect);
	}
}
