/*
 * This builds a continuous color legend from aggregated data values. `_setUp` asks a policy for
 * the relevant point views, computes each view's aggregate of the encoded field, and keeps the
 * running minimum and maximum on the legend model. For gradient legends, `_apply` turns the
 * palette, or the first CSS color from the color iterator, into color stops. It then fits a linear
 * axis scale to that minimum and maximum, and writes the nice bounds, the ticks and a domain and
 * range into the legend's linear scale. The adopter is applied whatever the legend type.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Charting.Raphael;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LinearLegendInitializer : _LegendInitializer<_ColorLinearPointLegendDataModel, IAggregateNumberFieldEncodingLegendDefinition>
	{
		public _LinearLegendInitializer(_ColorLinearPointLegendDataModel legend, IAggregateNumberFieldEncodingLegendDefinition definition)
		: base(legend, definition)
		{
		}
		
		protected override void _setUp(IPlotAreaView plotAreaView)
		{
			var plotAreaOption = plotAreaView._getDefinition()._plotAreaOption;
			var plugins = plotAreaOption.plugins;
			var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
			var policy = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, plugins, pluginCollection);

			var views = policy._getPointViews(plotAreaView, _legend);
			using (var enumerator = views.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var v = enumerator.Current;
					var x = v._getAggregateValue(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), _definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
					// Null and NaN aggregates are skipped, so if no view yields a number, both the
					// minimum and the maximum stay null.
					if (!(!x.HasValue))
					{
						if (!(Functions.isNaN(x)))
						{
							// The first valid value sets both bounds; each later value only widens
							// them.
							if (!(_legend.__maximum.HasValue) || (_legend.__maximum.Value < x.Value && _legend.__maximum.HasValue && x.HasValue)) _legend.__maximum = x;
					
							if (!(_legend.__minimum.HasValue) || (_legend.__minimum.Value > x.Value && _legend.__minimum.HasValue && x.HasValue)) _legend.__minimum = x;
						}
						
					}
				}
			}
		}
		
		protected override void _apply(IPlotAreaView plotAreaView)
		{
			if (_LegendUtility._isType(_legend, LegendType.Gradient))
			{
				var gradientOption = _legend._getOption().gradient;
				
				var stops = new List<IColorStop>();
				var palette = ((gradientOption != null) ? gradientOption.palette : null);
				if (palette != null && palette.Count > 0)
				{
					// A single palette color still gets two stops, at 0 and 1, which gives a flat
					// gradient.
					if (palette.Count == 1)
					{
						stops = new List<IColorStop>()
						{
							new _ColorStop(palette.@get(0), 0),
							new _ColorStop(palette.@get(0), 1)
						};
					}
					else
					{
						for (int i = 0; i < palette.Count; i += 1)
						{
							// Stops are spaced evenly. For example, 3 colors give offsets 0/2, 1/2
							// and 2/2, that is 0, 0.5 and 1.
							stops.push(new _ColorStop(palette.@get(i), i / (double)(palette.Count - 1)));
						}
					}
				}
				else
				{
					// Without a palette, both stops take the first CSS color from the iterator,
					// which is null if none is found.
					stops = new List<IColorStop>()
					{
						new _ColorStop(_getArcStartColor(plotAreaView), 0),
						new _ColorStop(_getArcStartColor(plotAreaView), 1)
					};
				}

				_generateLegendScale(stops, gradientOption);
			}

			_adopterApply(plotAreaView);
		}

		string _getArcStartColor(IPlotAreaView plotAreaView)
		{
			var itr = _getColorIterator(plotAreaView);
			// Non-CSS colors are skipped, and the loop ends with null as soon as the iterator
			// returns null.
			var c = itr._next(true);
			while (c != null)
			{
				if (c is _CssColor)
				{
					var css = c as _CssColor;
					return css.color;
				}
				c = itr._next(true);
			}
			
			return null;
		}

		void _generateLegendScale(List<IColorStop> stops, ILegendGradientOption gradientOption)
		{
			var axisScale = new _LinearAxisScale(_YLinearAxisScalePolicy._yLinearAxisScalePolicy, null);

			List<double> ticks;

			axisScale._setRange(new List<double>() { 0 });
			axisScale._setDomain(new List<double?>() { _legend.__minimum, _legend.__maximum });

			if (gradientOption != null)
			{
				if (gradientOption.unit != null)
				{
					// A configured gradient unit sets the major unit, and so the spacing between
					// the ticks.
					axisScale._setMajorUnit(gradientOption.unit);
				}
			}

			// The raw extremes are replaced by the scale's nice bounds, so the legend shows a
			// rounded extent.
			_legend.__maximum = axisScale.niceMax();
			ticks = axisScale.ticks();
			_legend.__minimum = axisScale.niceMin();

			_legend.__linearScale._updateDomain(ticks.@get(0), null);
			_legend.__ticks = ticks;

			// With a single tick, the domain keeps a null upper end; with more ticks, it spans
			// from the first tick to the last.
			if (ticks.Count > 1)
			{
				_legend.__linearScale._updateDomain(ticks.@get(0), ticks.@get(ticks.Count - 1));
			}

			_legend.__linearScale._updateRange(stops);
		}
	}
}
