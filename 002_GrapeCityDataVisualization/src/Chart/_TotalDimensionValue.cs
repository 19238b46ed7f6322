/*
 * Represents a dimension value that also carries the label shown for a total.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TotalDimensionValue : _DimensionValue, ITotalDimensionValue
    {
        readonly string _totalLabel;

        /// <summary>
        /// Passes null as the base class's third argument.
        /// </summary>
        public _TotalDimensionValue(DataValueType rawValue, List<DataValueType> keys, string totalLabel) : base(rawValue, keys, null)
        {
            _totalLabel = totalLabel;
        }

        public string _getTotalLabel() { return _totalLabel; }
    }
}
