/*
 * Applies a legend's encodings to the parallel plot views of a plot area. _apply chooses a branch
 * by the legend data model's type, testing itemized, linear size, linear lightness and then linear
 * color in that order. If a model implements more than one of these interfaces, only the first
 * matching branch runs. Each branch touches only the parallel plot views among the legend's
 * related views, and only when the legend's type flag matches. A separate color-iterator pass
 * follows for legends that expose IColorLegend.
 */
using GrapeCity.DataVisualization.Options;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Stateless: all data comes in through the arguments of _apply.
    /// </summary>
    public class _ParallelLegendAdopter : ILegendAdopter
    {
        public void _apply([NotNull] IPlotAreaView plotAreaView, [NotNull] ILegendDataModel legend)
        {
            if (legend is IDataPointItemizedLegendDataModel itemizedLegendDataModel)
            {
                foreach (var plotView in itemizedLegendDataModel._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView parallelPlotView)
                    {
                        this._applyItemizedLegend(parallelPlotView, itemizedLegendDataModel);
                    }
                }
            }
            else if (legend is ILinearSizeLegendDataModel sizeLegendDataModel)
            {
                foreach (var plotView in sizeLegendDataModel._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView parallelPlotView)
                    {
                        this._applySizeLegend(plotAreaView._getDefinition(), parallelPlotView, sizeLegendDataModel);
                    }
                }
            }
            else if (legend is ILinearLightnessLegendDataModel lightnessLegendDataModel)
            {
                foreach (var plotView in legend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView parallelPlotView)
                    {
                        this._applyLightnessLegend(plotAreaView._getDefinition(), parallelPlotView, lightnessLegendDataModel);
                    }
                }
            }
            else if (legend is ILinearLegendDataModel colorLegendDataModel)
            {
                foreach (var plotView in colorLegendDataModel._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView parallelPlotView)
                    {
                        this._applyColorLegend(plotAreaView._getDefinition(), parallelPlotView, colorLegendDataModel);
                    }
                }
            }

            // Runs after the type-specific branch, whichever branch ran. Series that just received
            // a gradient scale in _applyColorLegend are therefore skipped by the iterator pass,
            // because it checks for a gradient scale.
            var colorLegend = legend.queryInterface(TypeSymbol.IColorLegend) as IColorLegend;
            if (colorLegend != null)
            {
                var colorIterator = colorLegend._getColorIterator(plotAreaView);
                if (colorIterator != null)
                {
                    // A new adopter is created on each call, so grouped colors are not kept
                    // between calls to _apply.
                    var colorIteratorLegendAdopter = new _ParallelColorIteratorLegendAdopter(colorIterator);
                    colorIteratorLegendAdopter._apply(legend._findRelatedPlotViews(plotAreaView));
                }
            }
        }

        /// <summary>
        /// The three type flags are read once per legend, and every matching point view gets
        /// whichever of color, shape and size they enable. Items that are not data point items, and
        /// keys with no registered point views, are skipped.
        /// </summary>
        private void _applyItemizedLegend(IParallelPlotView plotView, IDataPointItemizedLegendDataModel legend)
        {
            var seriesColor = _LegendUtility._isType(legend, LegendType.SeriesColor);
            var shape = _LegendUtility._isType(legend, LegendType.Shape);
            var size = _LegendUtility._isType(legend, LegendType.Size);
            foreach (var item in legend._items())
            {
                if (item is IDataPointLegendItemDataModel dataPointLegendItemDataModel)
                {
                    // Looks up the point views registered for this item's data point key; the
                    // result is null when there are none.
                    var pointViews = legend._dataPointKeysMap._get(dataPointLegendItemDataModel._dataPointKey());
                    if (pointViews != null)
                    {
                        foreach (var pointView in pointViews)
                        {
                            if (seriesColor)
                            {
                                pointView._setLegendColor(dataPointLegendItemDataModel._color());
                            }
                            if (shape)
                            {
                                pointView._setLegendShape(dataPointLegendItemDataModel._shape);
                            }
                            if (size)
                            {
                                pointView._setLegendSize(dataPointLegendItemDataModel._size);
                            }
                        }
                    }
                }
            }
        }

        private void _applyColorLegend(IPlotAreaDefinition plotAreaDefinition, IParallelPlotView plotView, ILinearLegendDataModel colorLegendDataModel)
        {
            // Does nothing unless the legend is of SeriesColor type.
            if (_LegendUtility._isType(colorLegendDataModel, LegendType.SeriesColor))
            {
                foreach (var series in plotView._getParallelSeriesViews())
                {
                    // Giving every series the legend's linear scale also keeps those series out of
                    // the later color-iterator pass.
                    series._getParallelSeriesDataModel()._setGradientColorScale(colorLegendDataModel._linearScale());

                    foreach (var point in series._getParallelPointViews())
                    {
                        var pointValue = point._getValue()._value();

                        // The point's raw value goes through _fromNumberOrNull before the color
                        // provider maps it to a color.
                        IColor color = colorLegendDataModel._getColorProvider()._colorWithValue(_DataValueTypeUtility._fromNumberOrNull(pointValue));

                        // When the provider gives no color for the value, the legend's per-point
                        // lookup is used instead, and its result is set even if it is null.
                        if (color == null)
                        {
                            color = colorLegendDataModel._getColorByPoint(point);
                        }

                        point._setLegendColor(color);
                    }
                }
            }
        }

        private void _applySizeLegend(IPlotAreaDefinition plotAreaDefinition, IParallelPlotView plotView, ILinearSizeLegendDataModel sizeLegendDataModel)
        {
            if (_LegendUtility._isType(sizeLegendDataModel, LegendType.Size))
            {
                foreach (var series in plotView._getParallelSeriesViews())
                {
                    foreach (var point in series._getParallelPointViews())
                    {
                        var size = sizeLegendDataModel._getSizeByPoint(point);
                        // A null size leaves the point's current legend size unchanged.
                        if (size != null)
                        {
                            point._setLegendSize(size);
                        }
                    }
                }
            }
        }

        private void _applyLightnessLegend(IPlotAreaDefinition plotAreaDefinition, IParallelPlotView plotView, ILinearLightnessLegendDataModel lightnessLegendDataModel)
        {
            if (_LegendUtility._isType(lightnessLegendDataModel, LegendType.Lightness))
            {
                foreach (var series in plotView._getParallelSeriesViews())
                {
                    foreach (var point in series._getParallelPointViews())
                    {
                        var lightness = lightnessLegendDataModel._getLightnessByPoint(point);
                        // A null lightness leaves the point's current legend lightness unchanged.
                        if (lightness != null)
                        {
                            point._setLegendLightness(lightness);
                        }
                    }
                }
            }
        }
    }
}
