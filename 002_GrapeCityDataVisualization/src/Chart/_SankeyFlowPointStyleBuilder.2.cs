/*
 * Builds the drawing style of a sankey flow by layering chart, plot and flow options onto a
 * default style. Each later layer can overwrite what an earlier one set. With no flow colour mode,
 * the flow's style options are applied whole. In the other modes, colour comes from node options
 * and node internal styles. The flow options then add only opacity, width and dash settings.
 * Gradient mode blends colours through the point colour builder when that builder implements
 * ISankeyFlowPointColorBuilder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SankeyFlowPointStyleBuilder : _PointStyleBuilder<ISankeyFlowView>
	{
		/// <summary>
		/// Applies selected styles from the broadest option to the narrowest: chart config, then
		/// plot config, then the flow option's selectedStyle. The flow settings therefore win. The
		/// apiSelectedStyle argument is not read here.
		/// </summary>
		protected override void _applyDataPointSelectedStyle(IStyle style, ISankeyFlowView dataPointView, ISelectionStyleOption apiSelectedStyle)
		{
			_OptionUtility._applyDataPointStyleOption(style, dataPointView._getPlotView()._getDefinition()._getDvConfigOption().selectedStyle);

			ISankeyFlowOption apiFlow = dataPointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
			_OptionUtility._applyDataPointStyleOption(style, dataPointView._getPlotView()._getDefinition()._plotConfigOption.selectedStyle);

			if (apiFlow != null)
				_OptionUtility._applyDataPointStyleOption(style, apiFlow.selectedStyle);
		}

		/// <summary>
		/// Uses the same broad-to-narrow layering as the selected style, with the unselected
		/// options.
		/// </summary>
		protected override void _applyDataPointUnselectedStyle(IStyle style, ISankeyFlowView dataPointView)
		{
			_OptionUtility._applyDataPointStyleOption(style, dataPointView._getPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);

			ISankeyFlowOption apiFlow = dataPointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
			_OptionUtility._applyDataPointStyleOption(style, dataPointView._getPlotView()._getDefinition()._plotConfigOption.unselectedStyle);

			if (apiFlow != null)
				_OptionUtility._applyDataPointStyleOption(style, apiFlow.unselectedStyle);
		}

		/// <summary>
		/// Hover skips the chart-level option and layers the plot hoverStyle, then the flow
		/// hoverStyle when a flow option exists.
		/// </summary>
		protected override void _applyDataPointHoverStyle(IStyle style, ISankeyFlowView dataPointView)
		{
			_OptionUtility._applyDataPointStyleOption(style, dataPointView._getPlotView()._getDefinition()._plotConfigOption.hoverStyle);

			ISankeyFlowOption apiFlow = dataPointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
			if (apiFlow != null)
				_OptionUtility._applyDataPointStyleOption(style, apiFlow.hoverStyle);
		}

		protected override ISankeyFlowView _toPointView(IPointView pointView)
		{
			if (!(pointView is ISankeyFlowView))
				throw new RuntimeError(ErrorCode._PointViewArgumentTypeMismatch);
			return (ISankeyFlowView)pointView;
		}

		protected override IStyle _buildDefaultStyle()
		{
			return _StyleUtility._buildStyle(0.6, "white", 1, "black", 1, "black");
		}

		/// <summary>
		/// A resolved colour sets fill and stroke alike. A null colour leaves the default style's
		/// values in place.
		/// </summary>
		protected override void _applyColor(IStyle style, IColor color, ISankeyFlowView pointView)
		{
			if (color != null)
			{
				style.fill = color;
				style.stroke = color;
			}
		}

		/// <summary>
		/// Non-None modes apply the node colours first and pass flow styles through
		/// _applyFlowOptionChange. A flow style's fill or stroke is ignored there, so the
		/// node-derived colours cannot be overwritten.
		/// </summary>
		protected override void _applyDataPointStyle(IStyle style, ISankeyFlowView pointView)
		{
			ISankeyFlowOption apiFlow = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
			var colorMode = apiFlow != null ? apiFlow.colorMode : SankeyColorMode.None;

			if (colorMode == SankeyColorMode.None)
			{
				if (apiFlow != null)
					_OptionUtility._applyDataPointStyleOption(style, apiFlow.style);
				_OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
			}
			else
			{
				IStyleOption nodeStyleOption = null;
				ISankeyNodeOption apiNode = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
				if (apiNode != null)
				{
					nodeStyleOption = apiNode.style;
					_applyNodeColorOption(style, nodeStyleOption);
				}

				_applyNodeInternalColor(style, pointView, colorMode, nodeStyleOption);

				if (apiFlow != null)
					_applyFlowOptionChange(style, apiFlow.style);
				_applyFlowOptionChange(style, pointView._internalStyle());
			}
		}

		/// <summary>
		/// Copies only the fill and stroke that the option sets, converted to colours; a null
		/// option changes nothing.
		/// </summary>
		protected void _applyNodeColorOption(IStyle style, IStyleOption nodeStyleOption)
		{
			if (nodeStyleOption == null)
				return;

			if (nodeStyleOption.fill != null)
				style.fill = _OptionUtility._colorFromOption(nodeStyleOption.fill);

			if (nodeStyleOption.stroke != null)
				style.stroke = _OptionUtility._colorFromOption(nodeStyleOption.stroke);
		}

		/// <summary>
		/// Copies only opacity, stroke width and dash settings that are not null, leaving colours
		/// untouched.
		/// </summary>
		private void _applyFlowOptionChange(IStyle style, IDataPointStyleOption flowStyleOption)
		{
			if (flowStyleOption == null)
				return;

			if (flowStyleOption.fillOpacity != null)
				style.fillOpacity = flowStyleOption.fillOpacity;
			if (flowStyleOption.strokeOpacity != null)
				style.strokeOpacity = flowStyleOption.strokeOpacity;
			if (flowStyleOption.strokeWidth != null)
				style.strokeWidth = flowStyleOption.strokeWidth;
			if (flowStyleOption.strokeDasharray != null)
				style.strokeDasharray = flowStyleOption.strokeDasharray;
		}

		/// <summary>
		/// Source and Target modes copy the fill and stroke set in that node's internal style.
		/// Gradient mode blends source and target colours separately for fill and for stroke.
		/// </summary>
		protected virtual void _applyNodeInternalColor(IStyle style, ISankeyFlowView pointView, SankeyColorMode colorMode, IStyleOption nodeStyleOption)
		{
			if (colorMode == SankeyColorMode.Source)
			{
				_applyNodeColorOption(style, pointView._getSourceNodeView()._internalStyle());
			}
			else if (colorMode == SankeyColorMode.Target)
			{
				_applyNodeColorOption(style, pointView._getTargetNodeView()._internalStyle());
			}
			else if (colorMode == SankeyColorMode.Gradient)
			{
				ISankeyNodeView sourceNode = pointView._getSourceNodeView();
				ISankeyNodeView targetNode = pointView._getTargetNodeView();
				var sourceStyle = sourceNode._internalStyle();
				var targetStyle = targetNode._internalStyle();

				IColor sourceFill = null, sourceStroke = null, targetFill = null, targetStroke = null;

				if (sourceStyle != null)
				{
					sourceFill = sourceStyle.fill != null ? _OptionUtility._colorFromOption(sourceStyle.fill) : null;
					sourceStroke = sourceStyle.stroke != null ? _OptionUtility._colorFromOption(sourceStyle.stroke) : null;
				}
				if (targetStyle != null)
				{
					targetFill = targetStyle.fill != null ? _OptionUtility._colorFromOption(targetStyle.fill) : null;
					targetStroke = targetStyle.stroke != null ? _OptionUtility._colorFromOption(targetStyle.stroke) : null;
				}

				// A blend happens only if at least one node sets a fill in its internal style. The
				// side without one falls back through _fillableColorConverter. For example, a
				// source fill of red and no target fill or node option fill gives red to the
				// target node's palette colour.
				if (sourceFill != null || targetFill != null)
				{
					sourceFill = _fillableColorConverter(sourceFill, nodeStyleOption, sourceNode._paletteColor, true);
					targetFill = _fillableColorConverter(targetFill, nodeStyleOption, targetNode._paletteColor, true);
					// If the colour builder does not implement ISankeyFlowPointColorBuilder, no
					// blend is made and style.fill keeps its earlier value.
					if (_pointColorBuilder is ISankeyFlowPointColorBuilder)
					{
						var flowColorBuilder = _pointColorBuilder as ISankeyFlowPointColorBuilder;
						style.fill = flowColorBuilder._createFlowGradientColor(sourceFill, targetFill);
					}
				}

				if (sourceStroke != null || targetStroke != null)
				{
					sourceStroke = _fillableColorConverter(sourceStroke, nodeStyleOption, sourceNode._paletteColor, false);
					targetStroke = _fillableColorConverter(targetStroke, nodeStyleOption, targetNode._paletteColor, false);
					if (_pointColorBuilder is ISankeyFlowPointColorBuilder)
					{
						var flowColorBuilder = _pointColorBuilder as ISankeyFlowPointColorBuilder;
						style.stroke = flowColorBuilder._createFlowGradientColor(sourceStroke, targetStroke);
					}
				}
			}
		}

		/// <summary>
		/// Resolves one gradient end by precedence: the node's own colour, then the node option
		/// fill or stroke chosen by isFill, then the node's palette colour, which may be null.
		/// </summary>
		private IColor _fillableColorConverter(IColor color, IStyleOption nodeStyleOption, IColor paletteColor, bool isFill)
		{
			if (color != null)
			{
				return color;
			}
			if (nodeStyleOption != null)
			{
				if (isFill)
				{
					if (nodeStyleOption.fill != null)
					{
						return _OptionUtility._colorFromOption(nodeStyleOption.fill);
					}
				}
				else
				{
					if (nodeStyleOption.stroke != null)
					{
						return _OptionUtility._colorFromOption(nodeStyleOption.stroke);
					}
				}
			}
			return paletteColor;
		}
	}
}
