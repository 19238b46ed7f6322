/*
 * Picks the fill colour for one sankey flow and caches it on the flow view. The colour depends on
 * the plot's flow colorMode. With no mode, a colour from the flow value encoding is used, falling
 * back to the next palette colour. Source and Target modes reuse a node's palette colour. Gradient
 * mode blends the source and target palette colours. The public _createFlowGradientColor is also
 * called by the flow style builder, through ISankeyFlowPointColorBuilder, to blend node style
 * colours.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SankeyFlowPointColorBuilder : _PointColorBuilder<ISankeyFlowView>, ISankeyFlowPointColorBuilder
	{
		/// <summary>
		/// Narrows the generic point view to a flow view, and throws RuntimeError with
		/// _PointViewArgumentTypeMismatch for any other view type.
		/// </summary>
		protected override ISankeyFlowView _toPointView(IPointView pointView)
		{
			if (!(pointView is ISankeyFlowView))
				throw new RuntimeError(ErrorCode._PointViewArgumentTypeMismatch);
			return (ISankeyFlowView)pointView;
		}

		/// <summary>
		/// Results are cached in pointView._color, so the mode and palette are read only on the
		/// first call. Later calls return the stored colour until something outside this class
		/// clears it.
		/// </summary>
		protected override IColor _calculateColor(ISankeyFlowView pointView)
		{
			var color = pointView._color;
			if (color == null)
			{
				color = _calculateColorHelper(pointView);
				pointView._color = color;
			}
			return color;
		}

		private IColor _calculateColorHelper(ISankeyFlowView v)
		{
			IColor color = null;

			ISankeyFlowOption apiFlow = v._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
			var colorMode = apiFlow != null ? apiFlow.colorMode : SankeyColorMode.None;

			if (colorMode == SankeyColorMode.None)
			{
				// The value colour takes priority, and the palette iterator is advanced only when
				// it gives null. A flow that gets a value colour does not consume a palette entry.
				color = _getModeColor(v);

				if (color == null)
					color = _getColorFromPalette(v._getSankeyPlotView())._next(true);
			}
			else if (colorMode == SankeyColorMode.Source)
				color = v._getSourceNodeView()._paletteColor;
			else if (colorMode == SankeyColorMode.Target)
				color = _getTargetModeColor(v._getTargetNodeView());
			else if (colorMode == SankeyColorMode.Gradient)
				color = _getGradientModeColor(v._getSourceNodeView(), v._getTargetNodeView());

			return color;
		}

		/// <summary>
		/// Uses the plot definition's own flow iterator if it has one. Otherwise it falls back to
		/// the plot area's iterator, which then shares its sequence with whatever else draws from
		/// it.
		/// </summary>
		private IColorIterator _getColorFromPalette(ISankeyPlotView plotView)
		{
			var colorIterator = plotView._getSankeyPlotDefinition()._getFlowColorIterator();
			if (colorIterator == null)
				colorIterator = plotView._getLayoutView()._getPlotAreaView()._colorIterator;
			return colorIterator;
		}

		/// <summary>
		/// Returns null when the plot has no value encoding, which sends the caller to the palette.
		/// Otherwise it asks the flow value colour provider for a colour matching the flow weight.
		/// </summary>
		private IColor _getModeColor(ISankeyFlowView dataPoint)
		{
			var plotView = dataPoint._getSankeyPlotView();
			var valueColorProvider = plotView._getSankeyPlotDefinition()._flowValueColorProvider;
			var valueEncodingDefinition = plotView._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition();
			if (valueEncodingDefinition != null)
			{
				var dataField = valueEncodingDefinition._fieldDefinition._getDataField();
				var weight = dataPoint._weight;
				var apiValue = (DataValueType)weight;
				// For a date value field the numeric weight is wrapped in a Date, so the provider
				// gets a date rather than a number. A null weight is passed on unchanged.
				if (dataField is IDateDataField)
				{
					if (weight != null)
						apiValue = new Date((double)weight);
				}
				return valueColorProvider._colorWithValue(apiValue);
			}
			return null;
		}

		/// <summary>
		/// Virtual so subclasses can change how a flow is coloured from its target node; a null
		/// target yields null.
		/// </summary>
		protected virtual IColor _getTargetModeColor(ISankeyNodeView targetNode)
		{
			if (targetNode != null)
			{
				return targetNode._paletteColor;
			}
			return null;
		}

		/// <summary>
		/// Blends only when the target exists and both nodes have a palette colour. Otherwise it
		/// returns null.
		/// </summary>
		protected virtual IColor _getGradientModeColor(ISankeyNodeView sourceNode, ISankeyNodeView targetNode)
		{
			if (targetNode != null)
			{
				IColor sourceColor = null;
				IColor targetColor = null;

				sourceColor = sourceNode._paletteColor;
				targetColor = targetNode._paletteColor;

				if (sourceColor != null && targetColor != null)
					return _createFlowGradientColor(sourceColor, targetColor);
			}
			return null;
		}

		/// <summary>
		/// Joins the end of the source colour to the start of the target colour. For example, CSS
		/// red to a linear gradient whose first stop is blue gives a red-to-blue linear gradient.
		/// Pattern colours, and linear mixed with radial, return the source colour unchanged. So
		/// does any unmatched pair, including a null source.
		/// </summary>
		public IColor _createFlowGradientColor(IColor sourceColor, IColor targetColor)
		{
			if (sourceColor is IPatternColor || targetColor is IPatternColor) return sourceColor;

			if (sourceColor is ICssColor)
			{
				if (targetColor is ICssColor)
				{
					return _createLinearGradientColor(sourceColor.As<ICssColor>().color, targetColor.As<ICssColor>().color);
				}
				if (targetColor is ILinearGradientColor)
				{
					return _createLinearGradientColor(sourceColor.As<ICssColor>().color, targetColor.As<ILinearGradientColor>().colorStops[0].color);
				}
				if (targetColor is IRadialGradientColor)
				{
					return _createRadialGradientColor(sourceColor.As<ICssColor>().color, targetColor.As<IRadialGradientColor>().colorStops[0].color);
				}
			}

			// A gradient source contributes its last colour stop, so the flow continues from where
			// the source node's gradient ends.
			if (sourceColor is ILinearGradientColor)
			{
				if (targetColor is IRadialGradientColor)
				{
					return sourceColor;
				}
				if (targetColor is ILinearGradientColor)
				{
					return _createLinearGradientColor(sourceColor.As<ILinearGradientColor>().colorStops[sourceColor.As<ILinearGradientColor>().colorStops.Count - 1].color, targetColor.As<ILinearGradientColor>().colorStops[0].color);
				}
				if (targetColor is ICssColor)
				{
					return _createLinearGradientColor(sourceColor.As<ILinearGradientColor>().colorStops[sourceColor.As<ILinearGradientColor>().colorStops.Count - 1].color, targetColor.As<ICssColor>().color);
				}
			}

			if (sourceColor is IRadialGradientColor)
			{
				if (targetColor is ILinearGradientColor)
				{
					return sourceColor;
				}
				if (targetColor is IRadialGradientColor)
				{
					return _createRadialGradientColor(sourceColor.As<IRadialGradientColor>().colorStops[sourceColor.As<IRadialGradientColor>().colorStops.Count - 1].color, targetColor.As<IRadialGradientColor>().colorStops[0].color);
				}
				if (targetColor is ICssColor)
				{
					return _createRadialGradientColor(sourceColor.As<IRadialGradientColor>().colorStops[sourceColor.As<IRadialGradientColor>().colorStops.Count - 1].color, targetColor.As<ICssColor>().color);
				}
			} 

			return sourceColor;
		}

		/// <summary>
		/// Builds a two-stop linear gradient, start at offset 0 and end at offset 1, passing a
		/// fixed 17 to _fromDegree.
		/// </summary>
		private ILinearGradientColor _createLinearGradientColor(string startColor, string endColor)
		{
			var colorStops = new List<IColorStop> { new _ColorStop(startColor, 0), new _ColorStop(endColor, 1) };
			return _LinearGradientColor._fromDegree(17, colorStops);
		}

		/// <summary>
		/// Builds a two-stop radial gradient. Both circles share the centre (0.5, 0.5) and the
		/// radius 0.5.
		/// </summary>
		private IRadialGradientColor _createRadialGradientColor(string startColor, string endColor)
		{
			var colorStops = new List<IColorStop> { new _ColorStop(startColor, 0), new _ColorStop(endColor, 1) };
			IPoint center = DrawingFactory.buildPoint(0.5, 0.5);
			double radius = 0.5;
			return new _RadialGradientColor(center, radius, center, radius, colorStops);
		}
	}
}
