/*
 * Builds a continuous legend merged from several aggregate-field legend definitions. _setUp
 * collects the legend's data points and records the smallest and largest finite aggregate value
 * across all definitions in the merged legend's minimum and maximum. For color legends, _apply
 * then turns the gradient palette into color stops, rounds the recorded range to nice bounds and
 * ticks, and loads both into the legend's linear scale. _getColorByPoint reads colors back from
 * that scale. _setUp has to run before _apply, because the scale domain is built from the extremes
 * it records.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _MergedLinearLegendInitializer : _MergedLegendInitializer<_MergedLinearLegendDataModel, IAggregateFieldEncodingLegendDefinition>
    {
        public _MergedLinearLegendInitializer(_MergedLinearLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition) : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var plotOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // Points are chosen by the default built-in legend data-point policy for this merged
            // legend and the plot area's plugin options.
            List<IPointView> points = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_mergedLegend, plotOptions, pluginCollection)._getPointViews(plotAreaView, _mergedLegend);
            foreach (var definition in _definitions)
            {
                foreach (var pointView in points)
                {
                    // A point contributes only to definitions that belong to its own plot, so
                    // values from other plots never widen this definition's range.
                    if (pointView._getPlotDefinition() != definition._getPlotDefinition())
                    {
                        continue;
                    }

                    double? value = pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                    // Null and NaN values are skipped. Because the extremes start unset, the first
                    // valid value sets both minimum and maximum, and each later value can only
                    // push them outward.
                    if (value.HasValue == true
                        && Functions.isNaN(value) == false)
                    {
                        if (_mergedLegend.__maximum.HasValue == false || _mergedLegend.__maximum < value)
                        {
                            _mergedLegend.__maximum = value;
                        }

                        if (_mergedLegend.__minimum.HasValue == false || _mergedLegend.__minimum > value)
                        {
                            _mergedLegend.__minimum = value;
                        }
                    }
                }
            }
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            if (_LegendUtility._isType(_mergedLegend, LegendType.Color))
            {
                _applyColor(plotAreaView);
            }

            _adopterApply(plotAreaView);
        }

        public void _applyColor(IPlotAreaView plotAreaView)
        {
            var gradient = _mergedLegend._getLegendOption().gradient;
            var stops = new List<IColorStop>();

            var palette = gradient?.palette;

            if (palette != null && palette.Count > 0)
            {
                // A single palette color is placed at both offset 0 and offset 1, which gives a
                // flat gradient.
                if (palette.Count == 1)
                {
                    stops = new List<IColorStop>
                    {
                        new _ColorStop(palette.get(0), 0),
                        new _ColorStop(palette.get(0), 1),
                    };
                }
                else
                {
                    for (var index = 0; index < palette.Count; index++)
                    {
                        // Offsets are spread evenly from 0 to 1; for example, three colors land at
                        // 0, 0.5 and 1. The divisor is at least 1 here because this branch needs
                        // two or more colors.
                        stops.push(new _ColorStop(palette.get(index), (double)index / (palette.Count - 1)));
                    }
                }
            }
            else
            {
                // With no palette, the first CSS color from the plot area's color iterator fills
                // both ends. If no such color exists, both stops get null.
                stops = new List<IColorStop>
                {
                    new _ColorStop(_getDefaultColor(plotAreaView), 0),
                    new _ColorStop(_getDefaultColor(plotAreaView), 1),
                };
            }

            _updateScale(stops, gradient);
        }

        /// <summary>
        /// Steps through the color iterator, passing over non-CSS colors, and returns the first CSS
        /// color string, or null once the iterator runs out.
        /// </summary>
        private string _getDefaultColor(IPlotAreaView plotAreaView)
        {
            var colorIterator = _getColorIterator(plotAreaView);
            var nextColor = colorIterator._next(true);
            while (nextColor != null)
            {
                if (nextColor is _CssColor)
                {
                    return (nextColor as _CssColor).color;
                }

                nextColor = colorIterator._next(true);
            }

            return null;
        }

        private void _updateScale(List<IColorStop> stops, ILegendGradientOption gradient)
        {
            ILinearAxisScale axisScale = new _LinearAxisScale(null, null, false, false, _YLinearAxisScalePolicy._yLinearAxisScalePolicy, null);
            axisScale._setDomain(new List<double?> { _mergedLegend.__minimum, _mergedLegend.__maximum });
            var range = new List<double> { 0 };
            axisScale._setRange(range);

            if (gradient != null)
            {
                double? unit = gradient.unit;
                if (unit.HasValue == true)
                {
                    // A gradient unit, when given, sets the major unit, which controls the tick
                    // spacing.
                    axisScale._setMajorUnit(gradient.unit);
                }
            }

            // The raw extremes are overwritten here with the scale's rounded bounds, so after this
            // point the legend holds nice values.
            _mergedLegend.__maximum = axisScale.niceMax();
            _mergedLegend.__minimum = axisScale.niceMin();
            List<double> ticks = axisScale.ticks();
            _mergedLegend.__ticks = ticks;

            // One tick sets only the domain start. With no ticks, the linear scale's domain is
            // left unchanged.
            if (ticks.Count == 1)
            {
                _mergedLegend._linearScale()._updateDomain(ticks.get(0), null);
            }
            else if (ticks.Count > 1)
            {
                _mergedLegend._linearScale()._updateDomain(ticks.get(0), ticks.get(ticks.Count - 1));
            }

            _mergedLegend._linearScale()._updateRange(stops);
        }

        public IColor _getColorByPoint(IPointView pointView)
        {
            // Only the first definition is used, and only when it is a number-field definition;
            // otherwise, or when the point has no aggregate value, the result is null.
            if (_definitions.get(0) is IAggregateNumberFieldEncodingLegendDefinition definition)
            {
                double? value = pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (value.HasValue)
                {
                    return new _CssColor(_mergedLegend._linearScale()._scaleValue(value.Value).color);
                }
            }

            return null;
        }
    }
}
