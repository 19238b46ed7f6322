/*
 * Prepares a _LightnessLegendDataModel before its legend is used. _setUp gathers the point views
 * picked by the legend's data points policy, finds the smallest and largest aggregated value among
 * them, and rounds that span outward to step boundaries, which become the model's _minimum and
 * _maximum. niceRange does the rounding with a step from tickStep, which divides the span by the
 * number of point views and snaps the result to 1, 2, 5 or 10 times a power of ten.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the _LightnessLegendInitializer Class
    /// </summary>
    public class _LightnessLegendInitializer : _LegendInitializer<_LightnessLegendDataModel, IAggregateNumberFieldEncodingLegendDefinition>
    {

        /// <summary>
        /// Initializes a new instance of the _LightnessLegendInitializer class
        /// </summary>
        /// <param name="legend">Specifies the legend</param>
        /// <param name="definition">Specifies the definition</param>
        public _LightnessLegendInitializer(_LightnessLegendDataModel legend, IAggregateNumberFieldEncodingLegendDefinition definition)
            : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            List<IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            // The policy comes from the built-in policy builders together with the plot area's
            // configured plugins and its plugin collection.
            var array = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, plugins, pluginCollection)
            ._getPointViews(plotAreaView, this._legend);
            var num = double.MaxValue;
            var num1 = double.MinValue;
            foreach (var pointView in array)
            {
                var aggregateValue = (double?)pointView._getAggregateValue(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(),
                    this._definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                // Null and NaN aggregates are left out of both the minimum and the maximum.
                if (!(aggregateValue == null) && !(double.IsNaN(aggregateValue.Value)))
                {
                    if (num > aggregateValue)
                    { 
                        num = (double)aggregateValue;
                    }
                    if ((double)num1 < aggregateValue)
                    {
                        num1 = (double)aggregateValue;
                    }
                }
            }
            var doubles = this.niceRange(num, num1, (int)array.Count);
           this._legend._minimum = new double?(doubles.get(0));

               this._legend._maximum = new double?(doubles.get(1));
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            this._adopterApply(plotAreaView);
        }

        private List<double> niceRange(double a, double b, double c)
        {
            List<double> d;
            var num = this.tickStep(a, b, c);
            // If both rounded ends coincide, which happens only when the smallest and largest
            // values are equal and a step multiple, the range is widened by one step each way; for
            // example, both values 5 with 3 points give step 5 and the range 0 to 10.
            if (Math.Floor(a / num) * num != Math.Ceiling(b / num) * num)
            {
                d = new List<double>() { Math.Floor(a / num) * num, Math.Ceiling(b / num) * num };
            }
            else
            {
                d = new List<double>() { Math.Floor(a / num) * num - num, Math.Ceiling(b / num) * num + num };
            }
            return d;
        }

        private double tickStep(double a, double b, double c)
        {
            var num = (b - a) / c;

            // A zero span, from equal values, falls back to the value itself as the raw step.
            if (num == 0)
            {
                num = b;
            }
            var d = Math.Pow(10.0, Math.Floor(Math.Log(num) / Math.Log(10)));
            var num1 = num / d;
            // Thresholds at the square roots of 50, 10 and 2 round the mantissa to the nearest of
            // 10, 5, 2 or 1 on a log scale; for example, values 0 to 100 over 10 points give a raw
            // step of 10, mantissa 1, a step of 10 and the range 0 to 100.
            if (num1 >= Math.Sqrt((double)50))
            {
                d = d * 10;
            }
            else if (num1 >= Math.Sqrt((double)10))
            {
                d = d * 5;
            }
            else if (num1 >= Math.Sqrt((double)2))
            {
                d = d * 2;
            }
            return d;
        }
    }
}
