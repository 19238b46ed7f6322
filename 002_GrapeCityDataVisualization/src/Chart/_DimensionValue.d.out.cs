/*
 * A dimension value for a total, made from a raw value and keys with null as the base's third
 * argument, that also keeps a total label returned unchanged by _getTotalLabel.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TotalDimensionValue : _DimensionValue, ITotalDimensionValue
	{
		private readonly string _totalLabel;

		public _TotalDimensionValue(DataValueType rawValue, List<DataValueType> keys, string totalLabel) : base(rawValue, keys, null)
		{
			this._totalLabel = totalLabel;
		}

		public string _getTotalLabel()
		{
			return this._totalLabel;
		}
	}
}
