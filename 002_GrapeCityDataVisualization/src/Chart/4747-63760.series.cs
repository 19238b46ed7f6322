/*
 * Models one series of a parallel plot: its data slices, the plot it belongs to, an optional
 * detail value and the points added by the plot builder. The generic base holds all the state. The
 * two concrete classes only fix the kind of value encoding: aggregate-based for category plots and
 * parallel value fields for value plots. The point list starts empty and is returned by reference,
 * so callers fill it directly.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelSeriesDataModel<TValueDefinition> : _SeriesDataModel, IParallelSeriesData
        where TValueDefinition : IValueEncodingDefinition
    {
        private readonly IParallelPlotData _plot;
        protected readonly TValueDefinition _valueDefinition;
        private List<IParallelPointData> _points;
        private readonly IDetailValue _detailValue;
        /// <summary>
        /// Starts null and changes only through _setGradientColorScale, so readers must allow for a
        /// series with no scale.
        /// </summary>
        private ILinearGradientColorScale _gradientColorScale;

        public _BaseParallelSeriesDataModel(IParallelPlotData plot, IDataSlices dataSlices, TValueDefinition valueDefinition, IDetailValue detailValue) : base(dataSlices)
        {
            this._points = new List<IParallelPointData>();
            this._valueDefinition = valueDefinition;
            this._plot = plot;
            this._detailValue = detailValue;
            this._gradientColorScale = null;
        }

        /// <summary>
        /// Identifies the series by its detail value's key. A series built without a detail value
        /// has a null key.
        /// </summary>
        public Options.DataValueType key {
            get {
                if (this._detailValue != null) {
                    return this._detailValue._key();
                }
                return null;
            }
        }
        public Options.ElementType type => Options.ElementType.Series;
        public IParallelPlotData _getParallelPlot() => this._plot;
        public List<IParallelPointData> _getParallelPoints() => this._points;

        /// <summary>
        /// Returns true when no point has a non-null value, including when the list is empty. It
        /// stops at the first non-null value it finds.
        /// </summary>
        public bool _isNulls()
        {
            foreach (var pt in this._getParallelPoints())
            {
                var value = pt._getValue()._value();
                if (value != null)
                {
                    return false;
                }
            }
            return true;
        }

        public IValueEncodingDefinition _getValueDefinition() => this._valueDefinition;

        public IDetailValue _getDetailValue() => this._detailValue;
        public ILinearGradientColorScale _getGradientColorScale() => this._gradientColorScale;
        public void _setGradientColorScale(ILinearGradientColorScale value)
        {
            this._gradientColorScale = value;
        }
    }
    public class _ParallelCategorySeriesDataModel : _BaseParallelSeriesDataModel<IAggregateValueEncodingDefinition>
    {
        public _ParallelCategorySeriesDataModel(IParallelPlotData plot, IDataSlices dataSlices, IAggregateValueEncodingDefinition valueDefinition, IDetailValue detailValue) : base(plot, dataSlices, valueDefinition, detailValue)
        {
        }
    }
    public class _ParallelValueSeriesDataModel : _BaseParallelSeriesDataModel<IParallelValueEncodingDefinition>
    {
        public _ParallelValueSeriesDataModel(IParallelPlotData plot, IDataSlices dataSlices, IParallelValueEncodingDefinition valueDefinition, IDetailValue detailValue) : base(plot, dataSlices, valueDefinition, detailValue)
        {
        }
    }
}
