/*
 * Holds a legend layout's column list and row list as two plain settable properties, with no logic
 * between them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LegendItemLayoutContext
	{
		private List<_LegendItemLayoutColumn> _cols;
		private List<_LegendItemLayoutRow> _rows;

		public List<_LegendItemLayoutColumn> cols
		{
			get => _cols;
			set => _cols = value;
		}
		public List<_LegendItemLayoutRow> rows
		{
			get => _rows;
			set => _rows = value;
		}
	}
}
