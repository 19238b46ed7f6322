/*
 * Groups legend columns and tracks their combined width, the maximum column height and the index
 * of the tallest column. `push` and `onColumChange` total each column's `_width()` and find the
 * tallest column. `enlarge` repeatedly moves trailing items out of the tallest column into the
 * following columns to lower the maximum height, restoring a cloned snapshot when it stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LegendItemLayoutColumns
	{
		private Options.Position _titlePosition;
		private bool _symbolContained;
		private List<_LegendItemLayoutColumn> _list;
		private double _width;
		private double _height;
		/// <summary>
		/// Null until a column with positive height is added. `enlarge` does nothing while it is
		/// null.
		/// </summary>
		private double? _index;

		public _LegendItemLayoutColumns(bool symbolContained, Options.Position titlePosition)
		{
			list = new List<_LegendItemLayoutColumn>();
			width = 0.0;
			height = 0.0;
			this.symbolContained = symbolContained;
			this.titlePosition = titlePosition;
		}

		public Options.Position titlePosition
		{
			get => _titlePosition;
			private set => _titlePosition = value;
		}
		public bool symbolContained
		{
			get => _symbolContained;
			private set => _symbolContained = value;
		}
		public List<_LegendItemLayoutColumn> list
		{
			get => _list;
			set => _list = value;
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
		public double? index
		{
			get => _index;
			set => _index = value;
		}

		/// <summary>
		/// The strict `&gt;` means ties keep the earlier index. For example, heights 50 and 50
		/// leave `index` at 0.
		/// </summary>
		public void push(_LegendItemLayoutColumn column)
		{
			if (list.Count == 0) {
				width = column._width();
			} else {
				width += column._width();
			}
			if (column.height > height) {
				height = column.height;
				index = (double)list.Count;
			}
			list.push(column);
		}
		/// <summary>
		/// Recomputes the totals from scratch over every column. If all heights are 0, `index`
		/// keeps its previous value.
		/// </summary>
		public void onColumChange()
		{
			height = 0.0;
			width = 0.0;
			var index = 0;
			while (index < list.Count)
			{
				var column = list.get(index);
				if (column.height > height) {
					height = column.height;
					this.index = (double)index;
				}
				if (index == 0) {
					width += column._width();
				} else {
					width += column._width();
				}
				index += 1;
			}
		}
		/// <summary>
		/// Clones each column so that later moves on the live list do not alter the snapshot.
		/// </summary>
		public List<_LegendItemLayoutColumn> copy(List<_LegendItemLayoutColumn> group)
		{
			var copyGrop = new List<_LegendItemLayoutColumn>();
			foreach (var column in group) {
				copyGrop.push(column._clone() as _LegendItemLayoutColumn);
			}
			return copyGrop;
		}

		/// <summary>
		/// Each pass shifts items from the tallest column onward. The flag is set once a new column
		/// exists and the height has dropped. The loop breaks after a second extra column appears,
		/// then restores the snapshot. A single-item column at full height cannot be split, so it
		/// restores immediately.
		/// </summary>
		public void enlarge()
		{
			if (!(this.index != null)) {
				return;
			}
			var height = this.height;
			var count = (double)list.Count;
			var cols = list;
			var copyColumn = copy(cols);
			var flag = false;
			while (true) {
				// The snapshot is retaken only after a pass lowered the maximum height. The
				// restored layout is therefore the latest one that improved the height.
				if (this.height < height) {
					copyColumn = copy(cols);
				}
				for (var i = 0; i < cols.Count; ++i) {
					if (cols.get(i).items.Count == 1 && cols.get(i).height == this.height) {
						list = copyColumn;
						onColumChange();
						return;
					}
				}
				height = this.height;
				this._movingCol((double)this.index.Value, this.height);
				if (flag) {
					if (list.Count > count + 1) {
						break;
					}
				}
				if (!flag) {
					if (list.Count > count) {
						if (this.height < height) {
							flag = true;
						}
					}
				}
			}
			list = copyColumn;
			onColumChange();
		}

		/// <summary>
		/// Moves the last item of the column at `idx` to the front of the next column, creating
		/// that column if it is missing. The move repeats along the list while each receiving
		/// column is still at least `height` tall.
		/// </summary>
		private void _movingCol(double idx, double height)
		{
			var list = this.list;
			if (list.get(idx).height < height) {
				return;
			}
			if (list.Count == idx + 1) {
				list.push(new _LegendItemLayoutColumn(this));
			} else if (list.get(idx + 1) == null) {
				list.set(idx + 1, new _LegendItemLayoutColumn(this));
			}
			var sourceColumn = list.get(idx);
			var targetColumn = list.get(idx + 1);
			var lastItem = sourceColumn.pop();
			targetColumn.insert(lastItem);
			_movingCol(idx + 1, height);
		}
	}
}
