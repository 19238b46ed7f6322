/*
 * Pushes legend data onto the views of parallel plots. _apply tests the legend model against four
 * interfaces in turn and finds the plot views related to the plot area. For each parallel plot it
 * writes legend color, shape or size onto point views, or gives series a gradient color scale plus
 * per-point colors, sizes or lightness. After that step, if the legend exposes IColorLegend with a
 * color iterator, a ParallelSeriesColorAssigner colors every series that has neither its own color
 * nor a gradient scale. Because the series step runs first in the same call, a linear color legend
 * takes its series out of that default coloring.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelLegendAdopter : ILegendAdopter
    {
        public void _apply(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            // The interface tests form an else-if chain, so only the first match runs, and a model
            // matching an earlier interface never reaches a later branch.
            if (legend is IDataPointItemizedLegendDataModel)
            {
                IDataPointItemizedLegendDataModel dataPointItemizedLegend = legend as IDataPointItemizedLegendDataModel;
                foreach (IPlotView plotView in dataPointItemizedLegend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView)
                    {
                        this._applyToPointViews(plotView as IParallelPlotView, dataPointItemizedLegend);
                    }
                }
            }
            else if (legend is ILinearSizeLegendDataModel)
            {
                ILinearSizeLegendDataModel linearSizeLegend = legend as ILinearSizeLegendDataModel;
                foreach (IPlotView plotView in linearSizeLegend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView)
                    {
                        // The static type of the cast legend picks the matching
                        // _applyToSeriesViews overload at compile time, here the size one.
                        this._applyToSeriesViews(plotAreaView._getDefinition(), plotView as IParallelPlotView, linearSizeLegend);
                    }
                }
            }
            else if (legend is ILinearLightnessLegendDataModel)
            {
                ILinearLightnessLegendDataModel linearLegend = legend as ILinearLightnessLegendDataModel;
                foreach (IPlotView plotView in legend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView)
                    {
                        this._applyToSeriesViews(plotAreaView._getDefinition(), plotView as IParallelPlotView, linearLegend);
                    }
                }
            }
            else if (legend is ILinearLegendDataModel)
            {
                ILinearLegendDataModel linearLegend = legend as ILinearLegendDataModel;
                foreach (IPlotView plotView in linearLegend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is IParallelPlotView)
                    {
                        this._applyToSeriesViews(plotAreaView._getDefinition(), plotView as IParallelPlotView, linearLegend);
                    }
                }
            }
            // This step runs after whichever branch matched, or when none matched, so any legend
            // kind exposing IColorLegend can trigger default series coloring; a null iterator
            // skips it.
            var colorLegend = legend.queryInterface(nameof(IColorLegend)) as IColorLegend;
            if (colorLegend != null)
            {
                var legendColorIterator = colorLegend._getColorIterator(plotAreaView);
                if (legendColorIterator != null)
                {
                    // A fresh assigner is built on each call, so its key-to-color map starts empty
                    // and series share a color only within one _apply call.
                    var colorAssigner = new ParallelSeriesColorAssigner(legendColorIterator);
                    colorAssigner._assignColors(legend._findRelatedPlotViews(plotAreaView));
                }
            }
        }

        /// <summary>
        /// Looks up each data-point item's key in the legend's key-to-views map and copies the
        /// item's color, shape or size onto every view found. Items of other kinds, and keys with
        /// no views, are skipped.
        /// </summary>
        private void _applyToPointViews(IParallelPlotView parallelPlot, IDataPointItemizedLegendDataModel itemizedLegend)
        {
            // The three flags are computed once and tested independently, so one view can receive
            // more than one attribute if more than one type check passes.
            bool onlyShowColor = _LegendUtility._isType(itemizedLegend, LegendType.Color);
            bool onlyShowShape = _LegendUtility._isType(itemizedLegend, LegendType.Shape);
            bool onlyShowSize = _LegendUtility._isType(itemizedLegend, LegendType.Size);
            foreach (var item in itemizedLegend._items())
            {
                if (item is IDataPointLegendItemDataModel)
                {
                    IDataPointLegendItemDataModel dataPointItem = item as IDataPointLegendItemDataModel;
                    var relatedViews = itemizedLegend._dataPointKeysMap._get(dataPointItem._dataPointKey());
                    if (relatedViews != null)
                    {
                        foreach (var pointView in relatedViews)
                        {
                            if (onlyShowColor)
                            {
                                pointView._setLegendColor(dataPointItem._color());
                            }
                            if (onlyShowShape)
                            {
                                pointView._setLegendShape(dataPointItem._shape);
                            }
                            if (onlyShowSize)
                            {
                                pointView._setLegendSize(dataPointItem._size);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a color-type linear legend does anything here. Every series gets the legend's
        /// linear scale as its gradient, and each point is colored from its value.
        /// </summary>
        private void _applyToSeriesViews(IPlotAreaDefinition plotArea, IParallelPlotView plot, ILinearLegendDataModel linearLegend)
        {
            if (_LegendUtility._isType(linearLegend, LegendType.Color))
            {
                foreach (var seriesView in plot._getParallelSeriesViews())
                {
                    // A series with this gradient scale set is skipped later by
                    // ParallelSeriesColorAssigner, so it keeps value-based coloring instead of an
                    // iterator color.
                    seriesView._getParallelSeriesDataModel()._setGradientColorScale(linearLegend._linearScale());

                    foreach (IParallelPointView pointView in seriesView._getParallelPointViews())
                    {
                        var value = pointView._getValue()._value();
                        IColor color = linearLegend._getColorProvider()._colorWithValue(value);
                        // When the color provider returns no color for a value, the legend's
                        // per-point lookup is used instead.
                        if (color == null)
                        {
                            color = linearLegend._getColorByPoint(pointView);
                        }
                        pointView._setLegendColor(color);
                    }
                }
            }
        }

        /// <summary>
        /// For a size-type legend, writes the legend's size for each point of every series. A null
        /// size leaves that point's current size untouched.
        /// </summary>
        private void _applyToSeriesViews(IPlotAreaDefinition plotArea, IParallelPlotView plot, ILinearSizeLegendDataModel linearLegend)
        {
            if (_LegendUtility._isType(linearLegend, LegendType.Size))
            {
                var seriesViews = plot._getParallelSeriesViews();
                for (int j = 0; j < seriesViews.Count; j++)
                {
                    var pointViews = seriesViews[j]._getParallelPointViews();
                    for (int i = 0; i < pointViews.Length; i++)
                    {
                        var point = pointViews[i];

                        var size = linearLegend._getSizeByPoint(point);

                        if (size != null)
                        {
                            point._setLegendSize(size);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the size overload, but for a lightness-type legend. Points with a null
        /// lightness keep their current lightness.
        /// </summary>
        private void _applyToSeriesViews(IPlotAreaDefinition plotArea, IParallelPlotView plot, ILinearLightnessLegendDataModel linearLegend)
        {
            if (_LegendUtility._isType(linearLegend, LegendType.Lightness))
            {
                IReadOnlyList<IParallelSeriesView> seriesViews;
                int j;

                seriesViews = plot._getParallelSeriesViews();
                for (j = 0; j < seriesViews.Count; j++)
                {
                    var pointViews = seriesViews[j]._getParallelPointViews();
                    for (int i = 0; i < pointViews.Length; i++)
                    {
                        var point = pointViews[i];

                        var lightness = linearLegend._getLightnessByPoint(point);

                        if (lightness != null)
                        {
                            point._setLegendLightness(lightness);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hands out colors from a legend color iterator to series that have no color yet. A series
    /// with an aggregate value definition is keyed by its detail-value key joined to the value
    /// identifier, and series with equal keys share one color. Every other series takes the next
    /// color on its own.
    /// </summary>
    internal class ParallelSeriesColorAssigner
    {
        /// <summary>
        /// Key-to-color cache; it lives only as long as one assigner, which is one _apply call.
        /// </summary>
        private readonly _Map<string, IColor> _colorMap;
        private readonly IColorIterator _colorIterator;

        public ParallelSeriesColorAssigner(IColorIterator colorIterator)
        {
            _colorMap = new _Map<string, IColor>();
            _colorIterator = colorIterator;
        }

        public void _assignColors(List<IPlotView> plotViews)
        {
            foreach (IPlotView plotView in plotViews)
            {
                if (plotView is IParallelPlotView)
                {
                    IReadOnlyList<IParallelSeriesView> seriesViews = (plotView as IParallelPlotView)._getParallelSeriesViews();
                    for (int i = 0; i < seriesViews.Count; i++)
                    {
                        IParallelSeriesView seriesView = seriesViews[i];
                        IParallelSeriesData seriesData = seriesView._getParallelSeriesDataModel();
                        // Series that already have a color, or that use a gradient scale, are left
                        // as they are.
                        if (seriesView._getSeriesColor() == null && seriesData._getGradientColorScale() == null)
                        {
                            IValueEncodingDefinition valueDefinition = seriesData._getValueDefinition();
                            if (valueDefinition is IAggregateValueEncodingDefinition)
                            {
                                IDetailValue detailValue = seriesData._getDetailValue();
                                // Example: detail key "A" and identifier "Sales" give the key
                                // "ASales", so a second series with the same pair reuses the first
                                // one's color.
                                string key = detailValue != null && detailValue._key() != null
                                    ? detailValue._key() + valueDefinition._getIdentifier()
                                    : null;
                                IColor color = _colorMap._get(key);
                                if (color == null)
                                {
                                    color = _nextColor();
                                    _colorMap._set(key, color);
                                }
                                seriesView._setSeriesColor(color);
                            }
                            else
                            {
                                seriesView._setSeriesColor(_nextColor());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call advances the shared iterator, so the order of colors follows the order in
        /// which series are visited.
        /// </summary>
        private IColor _nextColor()
        {
            return _colorIterator._next(true);
        }
    }
}
