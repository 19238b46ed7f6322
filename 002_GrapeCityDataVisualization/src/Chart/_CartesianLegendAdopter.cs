/*
 * Pushes a legend's encodings onto the views of a cartesian plot area. Each legend takes one
 * branch by its model type: itemized legends write color, shape, size or lightness onto the views
 * mapped to each item's data point key, while linear color, size and lightness legends walk every
 * group, series and point of the related cartesian plots. After that branch, any legend that also
 * exposes a color legend hands out iterator colors to the series that still have none.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendAdopter : ILegendAdopter
    {
		public void _apply(IPlotAreaView plotAreaView, ILegendDataModel legend)
		{
			// Only the first matching branch runs, so this order decides the outcome for a legend
			// model that implements more than one of these interfaces.
			if (legend is IDataPointItemizedLegendDataModel itemized)
			{
				_applyToDataPointItemizedLegend(itemized);
			}
            else if (legend is ILinearSizeLegendDataModel linearSize)
            {
                foreach (var plotView in linearSize._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView cartesianPlotView)
                    {
                        _sizeApply(plotAreaView._getDefinition(), cartesianPlotView, linearSize);
                    }
                }
            }
            else if (legend is ILinearLightnessLegendDataModel linearLightness)
            {
                foreach (var plotView in legend._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView cartesianPlotView)
                    {
                        _lightnessApply(plotAreaView._getDefinition(), cartesianPlotView, linearLightness);
                    }
                }
            }
            else if (legend is ILinearLegendDataModel linear)
            {
                foreach (var plotView in linear._findRelatedPlotViews(plotAreaView))
                {
                    if (plotView is ICartesianPlotView cartesianPlotView)
                    {
                        _linearApply(plotAreaView._getDefinition(), cartesianPlotView, linear);
                    }
                }
            }

            // This step runs after the branch above, so series that the linear color path gave a
            // gradient scale are skipped by the color applier and keep their gradient.
            var colorLegend = legend.queryInterface(nameof(IColorLegend)) as IColorLegend;
			if (colorLegend != null)
			{
				var colorIterator = colorLegend._getColorIterator(plotAreaView);
				if (colorIterator != null)
				{
					// A new applier is made on each call, so its identity-to-color cache covers
					// only this legend's plots.
					new _CartesianSeriesColorApplier(colorIterator)._apply(legend._findRelatedPlotViews(plotAreaView));
				}
			}
		}

		/// <summary>
		/// The four type flags are worked out once, and every view matched by an item gets each
		/// enabled encoding. Items that are not _BaseDataPointLegendItemDataModel, or whose key
		/// maps to no views, are skipped.
		/// </summary>
		private void _applyToDataPointItemizedLegend(IDataPointItemizedLegendDataModel definition)
		{
			bool isShape = _LegendUtility._isType(definition, LegendType.Shape);
			bool isSize = _LegendUtility._isType(definition, LegendType.Size);
			bool isColor = _LegendUtility._isType(definition, LegendType.Color);
			bool isLightness = _LegendUtility._isType(definition, LegendType.Lightness);

			foreach (var itemDefinition in definition._items())
			{
				if (itemDefinition is _BaseDataPointLegendItemDataModel itemDefinitionCore)
				{
					var views = definition._dataPointKeysMap._get(itemDefinitionCore._dataPointKey());
					if (views != null)
					{
						foreach (var view in views)
						{
							if (isColor)
							{
								view._setLegendColor(itemDefinitionCore._color());
							}

							if (isShape)
							{
								view._setLegendShape(itemDefinitionCore._shape);
							}

							if (isSize)
							{
								view._setLegendSize(itemDefinitionCore._size);
							}

							// A lightness legend sets the item's color as the background color,
							// not the legend color.
							if (isLightness)
							{
								view._setLegendBackgroundColor(itemDefinitionCore._color());
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Runs only for color legends; each series gets the legend's gradient scale. Points get a
        /// color only when the definition is an aggregate number field encoding.
        /// </summary>
        private void _linearApply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView plotView, ILinearLegendDataModel linearDataModel)
        {
			if (_LegendUtility._isType(linearDataModel, LegendType.Color))
			{
				plotView._traverseCartesianGroupView<ITraverseContext>(
					(groupView, _) => groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, context) =>
					{
						seriesView._setGradientColorScale(linearDataModel._linearScale());
						foreach (var pointView in seriesView._getCartesianPointViews())
						{
							if (linearDataModel._getDefinition() is IAggregateNumberFieldEncodingLegendDefinition aggregateNumberFieldEncodingLegendDefinition)
							{
								var value 
									= pointView._getAggregateValue(
										aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), 
										aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);
								// The aggregated value of the point is mapped through the color
								// provider; if that yields null, the color is taken from the point
								// itself instead.
								IColor color = linearDataModel._getColorProvider()._colorWithValue(_DataValueTypeUtility._fromNumberOrNull(value));
								if (color == null)
								{
									color = linearDataModel._getColorByPoint(pointView);
								}
								pointView._setLegendColor(color);
							}
						}
					}, null), null);
			}
        }

		/// <summary>
		/// Runs only for size legends. A point whose size comes back without a value keeps whatever
		/// size it already had.
		/// </summary>
		private void _sizeApply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView plotView, ILinearSizeLegendDataModel linearDataModel)
		{
			if (_LegendUtility._isType(linearDataModel, LegendType.Size))
			{
                plotView._traverseCartesianGroupView<ITraverseContext>(
                    (groupView, _) => groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, context) =>
						{
							foreach (var pointView in seriesView._getCartesianPointViews())
							{
								var size = linearDataModel._getSizeByPoint(pointView);
								if (size.HasValue)
								{
									pointView._setLegendSize(size);
								}
							}
						}, null), null);
			}
		}

		/// <summary>
		/// Runs only for lightness legends. A point without a lightness value is left unchanged.
		/// </summary>
		private void _lightnessApply(IPlotAreaDefinition plotAreaDefinition, ICartesianPlotView plotView, ILinearLightnessLegendDataModel linearDataModel)
		{
			if (_LegendUtility._isType(linearDataModel, LegendType.Lightness))
			{
                plotView._traverseCartesianGroupView<ITraverseContext>(
                    (groupView, _) => groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, context) =>
						{
							foreach (var pointView in seriesView._getCartesianPointViews())
							{
								var lightness = linearDataModel._getLightnessByPoint(pointView);
								if (lightness.HasValue)
								{
									pointView._setLegendLightness(lightness);
								}
							}
						}, null), null);
			}
		}
	}
}
