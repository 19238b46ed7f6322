/*
 * Copies legend encodings onto the views of cartesian plots. The public _apply checks the legend
 * model's type and runs only the first branch that matches. An itemized legend copies each item's
 * color, shape or size onto the data points mapped to that item's key. Size, lightness and linear
 * legends instead walk every group and series of each related cartesian plot view and set
 * per-point values. Whichever branch ran, a legend that exposes the color-legend interface and
 * yields a color iterator then passes its related plot views to _CartesianSeriesColorApplier,
 * which colors the series still left without a color.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendAdopter : ILegendAdopter
    {
        #region public methods
        public void _apply(IPlotAreaView plotAreaView, ILegendDataModel legend)
        {
            // The checks form an else-if chain, so a model implementing several of these
            // interfaces is handled only by the earliest matching branch; a model matching none
            // still reaches the color step below.
            if (legend is IDataPointItemizedLegendDataModel)
            {
                var itemizedLegend = legend as IDataPointItemizedLegendDataModel;

                this._apply(itemizedLegend);
            }
            else if (legend is ILinearSizeLegendDataModel)
            {
                var linearSizeLegend = legend as ILinearSizeLegendDataModel;

                foreach (var plotView in linearSizeLegend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView)
                    {
                        _apply(plotAreaView._getDefinition(), plotView as ICartesianPlotView, linearSizeLegend);
                    }
                }
            }
            else if (legend is ILinearLightnessLegendDataModel)
            {
                var linearLightnessLegend = legend as ILinearLightnessLegendDataModel;

                foreach (var plotView in legend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView)
                    {
                        _apply(plotAreaView._getDefinition(), plotView as ICartesianPlotView, linearLightnessLegend);
                    }
                }
            }
            else if (legend is ILinearLegendDataModel)
            {
                var linearLegend = legend as ILinearLegendDataModel;

                foreach (var plotView in linearLegend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView)
                    {
                        _apply(plotAreaView._getDefinition(), plotView as ICartesianPlotView, linearLegend);
                    }
                }
            }

            // This step must come after the branches above: a series that the linear Series branch
            // gave a gradient scale, or that already has a color, is skipped by the applier, so
            // legend-driven coloring is not overwritten.
            var colorLegend = legend.queryInterface(Strings._Interface._IColorLegend) as IColorLegend;

            if (colorLegend != null)
            {
                var colorIterator = colorLegend._getColorIterator(plotAreaView);

                if (colorIterator != null)
                {
                    // A fresh applier is created on every call, so its identity-to-color map
                    // starts empty and series share colors only within this one call.
                    new _CartesianSeriesColorApplier(colorIterator)._apply(legend._findRelatedPlotViews(plotAreaView));
                }
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// The four type flags are computed once, before the loop, and more than one may be true,
        /// in which case each true flag sets its own attribute on every mapped point. Items that
        /// are not _BaseDataPointLegendItemDataModel are ignored. Series type and Color type both
        /// read the item's _color(), but Series type writes it as the legend color and Color type
        /// writes it as the background color.
        /// </summary>
        private void _apply(IDataPointItemizedLegendDataModel legend)
        {
            var isLegendSeriesType = _LegendUtility._isType(legend, LegendType.Series);
            var isLegendSymbolType = _LegendUtility._isType(legend, LegendType.Symbol);
            var isLegendSizeType = _LegendUtility._isType(legend, LegendType.Size);
            var isLegendColorType = _LegendUtility._isType(legend, LegendType.Color);

            foreach (var item in legend._items())
            {
                if (item is _BaseDataPointLegendItemDataModel)
                {
                    // The map goes from the item's data point key to the point keys it stands for;
                    // a key with no entry returns null, and such an item changes nothing.
                    var itemPointKeys = legend._dataPointKeysMap._get((item as _BaseDataPointLegendItemDataModel)._dataPointKey());

                    if (itemPointKeys != null)
                    {
                        foreach (var itemPointKey in itemPointKeys)
                        {
                            if (isLegendSeriesType)
                            {
                                itemPointKey._setLegendColor((item as _BaseDataPointLegendItemDataModel)._color());
                            }

                            if (isLegendSymbolType)
                            {
                                itemPointKey._setLegendShape((item as _BaseDataPointLegendItemDataModel)._shape);
                            }

                            if (isLegendSizeType)
                            {
                                itemPointKey._setLegendSize((item as _BaseDataPointLegendItemDataModel)._size);
                            }

                            if (isLegendColorType)
                            {
                                itemPointKey._setLegendBackgroundColor((item as _BaseDataPointLegendItemDataModel)._color());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This only acts when the legend is of Series type. Every series gets the legend's linear
        /// scale as its gradient scale. Points are colored only when the legend definition is an
        /// aggregate number field encoding; under any other definition the points get no legend
        /// color from here.
        /// </summary>
        private void _apply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView cartesianPlotView, ILinearLegendDataModel linearLegendDataModel)
        {
            if (_LegendUtility._isType(linearLegendDataModel, LegendType.Series))
            {
                cartesianPlotView._traverseCartesianGroupView(delegate (ICartesianGroupView groupView, ITraverseContext context)
                {
                    groupView._traverseCartesianSeriesView(delegate (ICartesianSeriesView seriesView, ITraverseContext te)
                    {
                        // This is set even when no point ends up colored, and it is still enough
                        // to make _CartesianSeriesColorApplier skip the series.
                        seriesView._setGradientColorScale(linearLegendDataModel._linearScale());

                        foreach (var pointView in seriesView._getCartesianPointViews())
                        {
                            IColor color = null;

                            if (linearLegendDataModel._getDefinition() is IAggregateNumberFieldEncodingLegendDefinition)
                            {
                                var aggregateLegendDefinition = linearLegendDataModel._getDefinition() as IAggregateNumberFieldEncodingLegendDefinition;

                                // The point's aggregate over the legend's data field, using the
                                // definition's aggregate; it is nullable and is passed to the
                                // color provider as is.
                                double? aggregateValue = pointView._getAggregateValue(aggregateLegendDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), aggregateLegendDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);

                                color = linearLegendDataModel._getColorProvider()._colorWithValue(aggregateValue);

                                // If the provider gives no color for this value, for example when
                                // the aggregate is null, the color comes from the legend's
                                // per-point lookup instead.
                                if (color == null)
                                {
                                    color = linearLegendDataModel._getColorByPoint(pointView);
                                }

                                // This may still be null when both lookups fail; it is set
                                // regardless.
                                pointView._setLegendColor(color);
                            }
                        }
                    }, null);
                }, null);
            }
        }

        /// <summary>
        /// This only acts for Size type. A point whose size lookup gives null is left untouched, so
        /// it keeps whatever legend size it had before.
        /// </summary>
        private void _apply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView cartesianPlotView, ILinearSizeLegendDataModel linearSizeLegendDataModel)
        {
            if (_LegendUtility._isType(linearSizeLegendDataModel, LegendType.Size))
            {
                cartesianPlotView._traverseCartesianGroupView(delegate (ICartesianGroupView groupView, ITraverseContext context)
                {
                    groupView._traverseCartesianSeriesView(delegate (ICartesianSeriesView seriesView, ITraverseContext te)
                    {
                        foreach (var point in seriesView._getCartesianPointViews())
                        {
                            var size = linearSizeLegendDataModel._getSizeByPoint(point);
                            if (size.HasValue)
                            {
                                point._setLegendSize(size);
                            }
                        }
                    }, null);
                }, null);
            }
        }

        /// <summary>
        /// This only acts for Lightness type. As with size, a null lightness leaves the point's
        /// existing value in place.
        /// </summary>
        private void _apply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView cartesianPlotView, ILinearLightnessLegendDataModel linearLightnessLegendDataModel)
        {
            if (_LegendUtility._isType(linearLightnessLegendDataModel, LegendType.Lightness))
            {
                cartesianPlotView._traverseCartesianGroupView(delegate (ICartesianGroupView groupView, ITraverseContext context)
                {
                    groupView._traverseCartesianSeriesView(delegate (ICartesianSeriesView seriesView, ITraverseContext te)
                    {
                        foreach (var point in seriesView._getCartesianPointViews())
                        {
                            var lightness = linearLightnessLegendDataModel._getLightnessByPoint(point);
                            if (lightness.HasValue)
                            {
                                point._setLegendLightness(lightness);
                            }
                        }
                    }, null);
                }, null);
            }
        }
        #endregion
    }
}
