/*
 * Sets up a lightness legend's value range before the legend is applied. _setUp gathers the point
 * views chosen by the default data points policy and finds the smallest and largest aggregate
 * values among them. It then widens that span to rounded step boundaries and stores the result as
 * the legend's _minimum and _maximum, which _getLightnessByPoint interpolates between.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LightnessLegendInitializer : _LegendInitializer<_LightnessLegendDataModel, IAggregateNumberFieldEncodingLegendDefinition>
    {
        public _LightnessLegendInitializer(_LightnessLegendDataModel legend, IAggregateNumberFieldEncodingLegendDefinition definition) : base(legend, definition)
        { }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var _legend = this._legend;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // The bounds start inverted, so the first valid value sets both of them.
            double min = double.MaxValue;
            double max = double.MinValue;

            var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection
                ._defaultBuildInLegendDataPointsPolicyBuilders()
                ._dataPointsPolicy(_legend, plugins, pluginCollection)
                ._getPointViews(plotAreaView, _legend);

            foreach (var pointView in pointViews)
            {
                double? value = pointView._getAggregateValue(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), this._definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                // Null and NaN aggregates are skipped.
                if (value != null && !Functions.isNaN(value))
                {
                    if (min > value)
                        min = value.Value;
                    if (max < value)
                        max = value.Value;
                }
            }
            // The number of point views is used as the tick count that divides the span.
            var rangeResult = _calculateRange(min, max, pointViews.Count);
            _legend._maximum = rangeResult[1];
            _legend._minimum = rangeResult[0];
        }

        private List<double> _calculateRange(double start, double end, double ticks)
        {
            var step = _calculateStep(start, end, ticks);
            // Rounds start down and end up to multiples of step. If both land on the same value,
            // one step is added on each side: for 20 to 20 with three points the step is 20, both
            // ends round to 20, and the range becomes 0 to 40.
            var result = Math.floor(start / step) * step;
            var result2 = Math.ceil(end / step) * step;
            var intersection = result != result2;
            return new List<double>() { (intersection ? result : result - step), (intersection ? result2 : result2 + step) };
        }

        private double _calculateStep(double start, double end, double ticks)
        {
            var span = (end - start) / ticks;
            // When all values are equal the span is zero, so end itself is used to size the step.
            if (span == 0)
            {
                span = end;
            }
            // step is the power of ten at or below span, so res falls in [1, 10). The step is then
            // scaled by 1, 2, 5 or 10 at the sqrt(2), sqrt(10) and sqrt(50) thresholds. For a span
            // of 11, step is 10 and res is 1.1, so the step stays 10.
            double step = Math.pow(10, Math.floor(Math.log(span) / Math.LN10));
            var res = span / step;
            if (res >= Math.sqrt(50))
            {
                step *= 10;
            }
            else if (res >= Math.sqrt(10))
            {
                step *= 5;
            }
            else if (res >= Math.sqrt(2))
            {
                step *= 2;
            }
            return step;
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            _adopterApply(plotAreaView);
        }
    }
}
