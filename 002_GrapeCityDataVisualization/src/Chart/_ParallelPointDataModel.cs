/*
 * Holds one point of a parallel plot series: the axis it lies on and its raw value, plus the data
 * slices and the extended and aggregate values handed to the base point model. During construction
 * it registers its value under the axis key through _setItem.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPointDataModel : _PointDataModel, IParallelPointData
    {
        private readonly IParallelSeriesData _series;
        private readonly IParallelCategoryValueModel _categoryValue;
        private readonly IDimensionValue _value;

        public _ParallelPointDataModel(IParallelSeriesData series, IDataSlices dataSlices, IParallelCategoryValueModel categoryValue, IDimensionValue yValue, Dictionary<string, DataValueType> extendValues,
            _Map<string, DataValueType> aggregateValues)
            : base(dataSlices, extendValues, aggregateValues)
        {
            this._series = series;
            this._categoryValue = categoryValue;
            this._value = yValue;
            _generateItem();
        }

        #region --Override _PointDataModel --

        /// <summary>
        /// Stores the raw value under the axis value's string form, e.g. axis value "price" with
        /// raw value 12 stores "price" -&gt; 12. Nothing is stored when either the axis value or
        /// the point value is null.
        /// </summary>
        protected void _generateItem()
        {
            var v = _categoryValue;
            var y = _value;
            if (v._getValue() != null)
            {
                if (y != null)
                {
                    _setItem(v._getValue().toString(), y.rawValue);
                }
            }
        }
        #endregion

        public IParallelSeriesData _getSeries()
        {
            return this._series;
        }
        public IParallelCategoryValueModel _getCategoryValue()
        {
            return this._categoryValue;
        }
        public IDimensionValue _getValue()
        {
            return this._value;
        }
    }
}
