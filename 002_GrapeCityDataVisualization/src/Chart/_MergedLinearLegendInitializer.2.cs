/*
 * Builds a merged linear legend from the numeric aggregate values of the plot's data points.
 * _setUp gathers point views through the default legend data-points policy and records the
 * smallest and largest valid aggregate among points whose plot matches one of the legend
 * definitions. _apply reads those bounds: for color legends it builds gradient color stops, rounds
 * the bounds and derives ticks through a linear axis scale, and stores the domain and color stops
 * in the legend's linear scale. _getColorByPoint then maps a point's aggregate through that scale
 * to a color.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _MergedLinearLegendInitializer : _MergedLegendInitializer<_MergedLinearLegendDataModel, IAggregateFieldEncodingLegendDefinition>
    {
        public _MergedLinearLegendInitializer(_MergedLinearLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition)
            : base(legend, definition) { }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            // The plugin collection and plot-area plugin options are passed to the policy, which
            // picks the point views considered for the legend.
            var pluginColl = plotAreaView._getDefinition()._pluginCollection;
            var configs = plotAreaView._getDefinition()._plotAreaOption.plugins;
            List<IPointView> pvs = _BuildInLegendDataPointsPolicyBuilderCollection
                ._defaultBuildInLegendDataPointsPolicyBuilders()
                ._dataPointsPolicy(this._mergedLegend, configs, pluginColl)
                ._getPointViews(plotAreaView, this._mergedLegend);

            foreach (var item in this._definitions)
            {
                foreach (var pointView in pvs)
                {
                    // Plot definitions are compared by reference, so a point counts only for a
                    // definition belonging to its own plot.
                    if (pointView._getPlotView()._getDefinition() == item._getPlotDefinition())
                    {
                        double? pvValue = (double?)pointView._getAggregateValue(item._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), item._getAggregateFieldLegendEncodingDefinition()._aggregate);
                        // Null and NaN aggregates are skipped; if no value passes, both bounds
                        // stay null.
                        if (pvValue != null && !Functions.isNaN(pvValue))
                        {
                            // The null check lets the first valid value set the bound; values 5, 2
                            // and 9 end with minimum 2 and maximum 9.
                            if (this._mergedLegend.__maximum is null || this._mergedLegend.__maximum < pvValue)
                                this._mergedLegend.__maximum = pvValue;
                            if (this._mergedLegend.__minimum is null || this._mergedLegend.__minimum > pvValue)
                                this._mergedLegend.__minimum = pvValue;
                        }
                    }
                }                    
            }
        }  
        protected override void _apply(IPlotAreaView plotAreaView) 
        {
            // Non-color legends get no gradient, but _adopterApply runs for every legend type.
            if (_LegendUtility._isType(this._mergedLegend, LegendType.Color))
            {
                this._applyColor(plotAreaView);
            }
            this._adopterApply(plotAreaView);
        }
        public void _applyColor(IPlotAreaView plotAreaView)
        {
            ILegendGradientOption gradientOption = this._mergedLegend._getOption().gradient;
            List<IColorStop> colorStop = new List<IColorStop>();
            List<string> ColorPalette = gradientOption?.palette;
            if (ColorPalette != null && ColorPalette.Count > 0) // 有 Palette 颜色
            {
                // A single color is placed at both 0 and 1, giving a flat gradient.
                if (ColorPalette.Count == 1) //1个颜色
                {
                    colorStop = new List<IColorStop>() { new _ColorStop(ColorPalette.get(0), 0), new _ColorStop(ColorPalette.get(0), 1.0) };
                }
                else //2个及以上颜色
                {
                    // Stops are evenly spaced from 0 to 1; three colors land at 0, 0.5 and 1.
                    for (int i = 0; i < ColorPalette.Count; i++)
                    {
                        colorStop.push(new _ColorStop(ColorPalette.get(i), (double)i / (double)(ColorPalette.Count - 1)));
                    }
                }
            }
            else //color 方式
            {
                // Without a palette, the first series CSS color is used at both ends, so the
                // gradient is flat; it is null when no such color is found.
                colorStop = new List<IColorStop>() { new _ColorStop(this._getFirstSeriesColor(plotAreaView), 0), new _ColorStop(this._getFirstSeriesColor(plotAreaView), 1.0) };
            }
            this._apply(colorStop, gradientOption);
        }
        private string _getFirstSeriesColor(IPlotAreaView plotAreaView) { // 取 plotArea 中 series 的第一个有效 color.
            var colorIterator = this._getColorIterator(plotAreaView); 
            var color = colorIterator._next(true);
            // Colors that are not _CssColor are skipped; a null from the iterator ends the search.
            while (color != null)
            {
                if (color is _CssColor)
                {
                    return (color as _CssColor).color;
                }
                else
                {
                    color = colorIterator._next(true);
                }
            }
            return null;
        }
        private void _apply(List<IColorStop> colorStops, ILegendGradientOption gradientOption)
        {
            List<double> range = null, ticks = null;

            var axisScale = new _LinearAxisScale(_YLinearAxisScalePolicy._yLinearAxisScalePolicy, null);
            // The raw minimum and maximum from _setUp form the scale's domain.
            axisScale._setDomain(new List<double?> { this._mergedLegend.__minimum, this._mergedLegend.__maximum });
            range = new List<double>() { 0 };
            axisScale._setRange(range);
            // A gradient unit, when given, sets the major unit and so the tick spacing.
            if (gradientOption != null && gradientOption.unit != null)
                axisScale._setMajorUnit(gradientOption.unit);
            // The stored bounds are replaced by the scale's rounded values.
            this._mergedLegend.__maximum = axisScale.niceMax();
            this._mergedLegend.__minimum = axisScale.niceMin();
            ticks = axisScale.ticks();
            this._mergedLegend.__ticks = ticks;
            // With one tick only the domain start is set; with no ticks the domain is left as it
            // was.
            if (ticks.Count == 1)
            {
                this._mergedLegend._linearScale()._updateDomain(ticks.get(0), null);
            }
            else if (ticks.Count > 1)
            {
                this._mergedLegend._linearScale()._updateDomain(ticks.get(0), ticks.get(ticks.Count - 1));
            }

            // The color stops become the scale's range, so scaling a value yields a color.
            this._mergedLegend._linearScale()._updateRange(colorStops);
        }

        public IColor _getColorByPoint(IPointView pointView){
            // Only the first definition is read; any other definition kind, or a null aggregate,
            // yields null.
            if (this._definitions.get(0) is IAggregateNumberFieldEncodingLegendDefinition)
            {
                var definition = this._definitions.get(0) as IAggregateNumberFieldEncodingLegendDefinition;
                double? value = (double?)pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                if (value!=null)
                {
                    return new _CssColor(this._mergedLegend._linearScale()._scaleValue((double)value).color);
                }
                return null;
            }
            return null;
        }
    }
}
