/*
 * Holds one series of a parallel plot: its owning plot, its point list, the detail value that
 * identifies it, an optional value encoding and a gradient color scale. The key is read from the
 * detail value and is null when there is none. _getParallelPoints returns the field list itself,
 * so points added through it change this series.
 */
#nullable disable

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelSeriesDataModel : _SeriesDataModel, IParallelSeriesData
    {
        private readonly IParallelPlotData _plot;  // 所属 Plot
        private List<IParallelPointData> _points;    // 图表元素列表             
        private readonly IDetailValue _detailValue;
        private readonly IValueEncodingDefinition _valueDefinition;

        /// <summary>
        /// The value definition is optional and is stored as null when omitted.
        /// </summary>
        public _ParallelSeriesDataModel(IParallelPlotData plot, IDataSlices dataSlices,IDetailValue detailValue, IValueEncodingDefinition valueDefinition = null) : base(dataSlices)
        {
            _valueDefinition = valueDefinition;
            _detailValue = detailValue;
            // The gradient color scale stays null until _setGradientColorScale is called.
            this._gradientColorScale = null;
            this._points = new List<IParallelPointData>();
            this._plot = plot;
        }

        public DataValueType key
        {
            get
            {
                return this._detailValue != null ? this._detailValue._key() : null;
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType.Series;
            }
        }
        public IParallelPlotData _getParallelPlot()
        {
            return this._plot;
        }

        public List<IParallelPointData> _getParallelPoints()
        {
            return this._points;
        }

        /// <summary>
        /// Returns false at the first point whose value is not null. It returns true when all
        /// values are null, and also when the series has no points.
        /// </summary>
        public bool _isNulls()
        {
            foreach (var item in this._getParallelPoints())
            {
                var val = item._getValue()._value();
                if (val != null)
                {
                    return false;
                }
            }
            return true;
        }
        public IValueEncodingDefinition _getValueDefinition()
        {
            return this._valueDefinition;
        }
        public IDetailValue _getDetailValue()
        {
            return this._detailValue;
        }
        private ILinearGradientColorScale _gradientColorScale;
        public ILinearGradientColorScale _getGradientColorScale()
        {
            return this._gradientColorScale;
        }
        public void _setGradientColorScale(ILinearGradientColorScale value)
        {
            this._gradientColorScale = value;
        }
    }
}
