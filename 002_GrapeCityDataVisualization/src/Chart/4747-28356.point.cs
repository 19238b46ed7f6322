/*
 * Represents one point of a parallel plot: one row's value on one axis. The constructor stores the
 * series, axis and value, then writes the raw value into the point's item under the axis value's
 * string form. This happens before the constructor returns, so the item is filled before any
 * caller can read it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPointDataModel : _PointDataModel, IParallelPointData
    {
        private readonly IParallelSeriesData _series;
        private readonly IParallelCategoryValueModel _categoryValue;
        private readonly IDimensionValue _yValue;

        public _ParallelPointDataModel(IParallelSeriesData series, IDataSlices dataSlices, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, Dictionary<string, DataValueType> extendValues, _Map<string, DataValueType> aggregateValues) : base(dataSlices, extendValues, aggregateValues)
        {
            this._series = series;
            this._categoryValue = categoryValue;
            this._yValue = yValue;
            this._generateItem();
        }
        protected void _generateItem()
        {
            var c = this._categoryValue;
            var y = this._yValue;
            // If the axis value or the y value is null, nothing is written and the item keeps only
            // what the base constructor put there. For an axis value "Price" and a raw value 12,
            // the item gets Price = 12.
            if (c._getValue() != null)
            {
                if (y != null)
                {
                    var n = c._getValue().toString();
                    this._item().set(n, y.rawValue);
                }
            }
        }
        public IParallelSeriesData _getSeries() => this._series;
        public IParallelCategoryValueModel _getCategoryValue() => this._categoryValue;
        public IDimensionValue _getValue() => this._yValue;
    }
}
