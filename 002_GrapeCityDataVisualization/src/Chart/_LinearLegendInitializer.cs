/*
 * Builds a continuous color legend. _setUp scans the legend's data points for the minimum and
 * maximum of the aggregated field. For a color-type legend, _apply then turns the palette into
 * gradient stops and fits a linear scale to rounded bounds. The legend model's __minimum,
 * __maximum, __ticks and __linearScale carry state between the two steps, and any adopter is
 * applied last.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _LinearLegendInitializer : _LegendInitializer<_ColorLinearPointLegendDataModel, IAggregateNumberFieldEncodingLegendDefinition>
    {
        public _LinearLegendInitializer(_ColorLinearPointLegendDataModel legend, IAggregateNumberFieldEncodingLegendDefinition definition) : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // The points-policy builder chooses which point views feed the legend, based on the
            // plot area's plugins.
            var policy = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, plugins, pluginCollection);
            var points = policy._getPointViews(plotAreaView, _legend);

            foreach (var point in points)
            {
                var value = (double?)point._getAggregateValue(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), _definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                // Points whose aggregate is null or NaN are skipped. If no point has a usable
                // value, __minimum and __maximum keep whatever they held before.
                if (value != null)
                {
                    if (!Functions.isNaN(value))
                    {
                        if (_legend.__maximum == null)
                        {
                            _legend.__maximum = value;
                        }
                        else
                        {
                            if (value > _legend.__maximum)
                            {
                                _legend.__maximum = value;
                            }
                        }

                        if (_legend.__minimum == null)
                        {
                            _legend.__minimum = value;
                        }
                        else
                        {
                            if (_legend.__minimum > value)
                            {
                                _legend.__minimum = value;
                            }
                        }
                    }
                }
            }
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            if (_LegendUtility._isType(_legend, LegendType.Color))
            {
                _applyColorLinear(plotAreaView);
            }
            _adopterApply(plotAreaView);
        }

        private void _applyColorLinear(IPlotAreaView plotAreaView)
        {
            // Turns the gradient palette into stops across offsets 0 to 1. If there is no gradient
            // option or the palette is empty, both stops take a color from the color iterator.
            var gradientLegendOption = _legend._getLegendOption().gradient;

            var stops = new List<IColorStop>();
            List<string> palette = gradientLegendOption != null ? gradientLegendOption.palette : null;
            if (palette != null && palette.Count > 0)
            {
                // A single color still needs two stops so that the gradient spans the whole range
                // as one flat color.
                if (palette.Count == 1)
                {
                    var css = palette[0];

                    stops = new List<IColorStop>()
                    {
                        new _ColorStop(css, 0),
                        new _ColorStop(css, 1),
                    };
                }
                else
                {
                    // Offsets are spaced evenly by i/(n-1). For example, three colors give offsets
                    // 0, 0.5 and 1.
                    for (var i = 0; i < palette.Count; i++)
                    {
                        stops.push(
                            new _ColorStop(palette[i], (double)i / (palette.Count - 1)));
                    }
                }
            }
            else
            {
                // _getCSS is called separately for each stop, so both results depend on what the
                // iterator returns on consecutive calls.
                stops = new List<IColorStop>()
                {
                    new _ColorStop(_getCSS(plotAreaView), 0),
                    new _ColorStop(_getCSS(plotAreaView), 1),
                };
            }

            _updateGradient2(stops, gradientLegendOption);
        }

        /// <summary>
        /// Pulls colors from the iterator, skipping any that are not _CssColor, until it finds a
        /// CSS color or the iterator returns null. It returns null if no CSS color turns up.
        /// </summary>
        private string _getCSS(IPlotAreaView plotAreaView)
        {
            var colorIterator = _getColorIterator(plotAreaView);
            var color = colorIterator._next(true);

            while (color != null)
            {
                if (color is _CssColor)
                {
                    return (color as _CssColor).color;
                }

                color = colorIterator._next(true);
            }

            return null;
        }

        private void _updateGradient2(List<IColorStop> stops, ILegendGradientOption gradientLegendOption)
        {
            // A throwaway linear scale is used only to round the collected minimum and maximum to
            // nice bounds and ticks. Its range is fixed at [0] because pixel positions are not
            // needed here.
            var scale = new _LinearAxisScale(null, null, false, false, _YLinearAxisScalePolicy._yLinearAxisScalePolicy, null);
            List<double> range = new List<double> { 0 };
            if (gradientLegendOption != null)
            {
                var unit = gradientLegendOption.unit;
                if (unit != null)
                {
                    // A gradient unit, when set, becomes the major tick unit, which controls how
                    // the bounds are rounded.
                    scale._setMajorUnit(gradientLegendOption.unit);
                }
            }
            scale._setDomain(new List<double?>() { _legend.__minimum, _legend.__maximum });
            scale._setRange(range);
            // The raw data bounds are overwritten with the rounded ones, so the legend shows the
            // nice extent and not the exact data extent.
            _legend.__maximum = scale.niceMax();
            _legend.__minimum = scale.niceMin();
            var ticks = scale.ticks();
            // The legend's scale domain runs from the first tick to the last. With one tick only
            // the lower end is given. With no ticks the domain is left unchanged.
            if (ticks.Count == 1)
            {
                _legend.__linearScale._updateDomain(ticks.get(0), null);
            }
            else
            {
                if (ticks.Count > 1)
                {
                    _legend.__linearScale._updateDomain(ticks.get(0), ticks.get(ticks.Count - 1));
                }
            }
            _legend.__ticks = ticks;
            // The gradient stops become the output range of the legend's linear scale.
            _legend.__linearScale._updateRange(stops);
        }
    }
}
