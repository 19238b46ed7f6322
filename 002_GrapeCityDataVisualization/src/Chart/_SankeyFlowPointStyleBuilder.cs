/*
 * Builds the fill and stroke of Sankey flow links from the flow color mode in the Sankey config,
 * which is treated as Auto when no flow option is set. Auto tries the value color provider and
 * falls back to a color iterator, Source and Target take a node's palette color, and Gradient
 * blends the palette colors of both nodes. The base color is cached on the flow view, and legend
 * lightness is applied on top of it. Style building stacks config layers for the normal, selected,
 * unselected and hover states. In non-Auto modes, fill and stroke come from node styles, and flow
 * styles add only opacity, width and dash settings.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Infrastructure;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// TPointView must be a reference type implementing ISankeyFlowView; _toPointView checks
    /// incoming views against ISankeyFlowView at runtime.
    /// </summary>
    public class _SankeyFlowPointStyleBuilder<TPointView> :
        _PointStyleBuilder<TPointView>
        where TPointView : class, ISankeyFlowView
    {
        protected override IColor _buildPointColor(TPointView pointView)
        {
            // The first computed color is stored on the view and reused, so later calls do not
            // advance the color iterator again for the same flow; a null _color forces a rebuild.
            var flowColor = pointView._color;
            if(flowColor==null)
            {
                flowColor = __buildFlowColor(pointView);
                pointView._color = flowColor;
            }
            // Lightness is applied to the cached base color on each call and is not stored back,
            // so the cache holds the unadjusted color.
            return _applyLegendLightness(flowColor, pointView);
        }

        private IColor __buildFlowColor(TPointView pointView)
        {
            IColor color = null;

            var flowOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            SankeyColorMode colorMode = (flowOption != null) ? flowOption.colorMode : SankeyColorMode.Auto;
            if (colorMode == SankeyColorMode.Auto)
            {
                color = __getValueModeColor(pointView);
                if (color == null)
                {
                    // Reached only when no value encoding exists or the provider returns null;
                    // each _next call advances the shared iterator.
                    color=__getColorIterator(pointView._getSankeyPlotView())._next();
                }
            }
            else if (colorMode == SankeyColorMode.Source)
            {
                color = pointView._getSourceNodeView()._paletteColor;
            }
            else if(colorMode==SankeyColorMode.Target)
            {
                color = _getTargetModeColor(pointView._getTargetNodeView());
            }
            else if (colorMode == SankeyColorMode.Gradient)
            {
                color = _getGradientModeColor(pointView._getSourceNodeView(), pointView._getTargetNodeView());
            }
            // A mode not handled above, or a missing target node or palette color in Target or
            // Gradient mode, yields null.
            return color;
        }

        private IColorIterator __getColorIterator(ISankeyPlotView sankeyPlotView)
        {
            // A flow-specific iterator takes priority; otherwise flows draw from the plot area's
            // iterator.
            var colorIterator = sankeyPlotView._getSankeyPlotDefinition()._getFlowColorIterator();
            if(colorIterator==null)
            {
                colorIterator = sankeyPlotView._getLayoutView()._getPlotAreaView()._colorIterator;
            }
            return colorIterator;
        }

        private IColor __getValueModeColor(TPointView pointView)
        {
            var sankeyPlotView = pointView._getSankeyPlotView();
            var colorProvider = sankeyPlotView._getSankeyPlotDefinition()._flowValueColorProvider;
            var valueEncoding = sankeyPlotView._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition();
            // Without a value encoding there is nothing to map, so null here sends Auto mode to
            // the iterator fallback.
            if(valueEncoding!=null)
            {
                var dataField = valueEncoding._fieldDefinition._getDataField();
                var v = pointView._weight;
                // For a date field the weight is wrapped in a Date, and a null weight stays null;
                // other fields go through the generic conversion, which may also give null.
                DataValueType value = dataField is IDateDataField ? (v != null ? new TypeScript.Date(v) : null) : _DataValueTypeUtility._toDataValueTypeOrNull(v);
                // A null from the provider also triggers the iterator fallback in
                // __buildFlowColor.
                return colorProvider._colorWithValue(value);
            }

            return null;
        }

        protected virtual IColor _getTargetModeColor(ISankeyNodeView targetNode)
        {
            // A flow with no target node gets no Target-mode color.
            if(targetNode!=null)
            {
                return targetNode._paletteColor;
            }
            return null;
        }

        protected virtual IColor _getGradientModeColor(ISankeyNodeView sourceNode, ISankeyNodeView targetNode)
        {
            // A gradient is built only when the target exists and both ends have palette colors;
            // otherwise the result is null.
            if(targetNode!=null)
            {
                var sourceColor = sourceNode._paletteColor;
                var targetColor = targetNode._paletteColor;
                if(sourceColor!=null && targetColor!=null)
                {
                    return _createFlowGradientColor(sourceColor, targetColor);
                }
            }
            return null;
        }

        /// <summary>
        /// 对给定渐变方向的前景色与背景色组合形成两头颜色不同但趋向也不同的线性渐变或径向渐变的精细实现，也被称为渐变色（GradientColor）
        /// </summary>
        /// <param name="sourceColor">渐变前景颜色，前景颜色指渐变生成的最开始处</param>
        /// <param name="targetColor">渐变背景颜色，背景颜色指渐变生成的最末尾处</param>
        public IColor _createFlowGradientColor(IColor sourceColor, IColor targetColor)
        {
            // Patterns are not blended: if either side is a pattern, the source color is kept.
            if ((sourceColor is IPatternColor) || (targetColor is IPatternColor))
                return sourceColor;

            // When an end is already a gradient, the blend runs from the source's last stop to the
            // target's first stop, so the link continues from one node color into the next.
            if (sourceColor is ICssColor)
            {
                if (targetColor is ICssColor)
                {
                    // Two plain colors give a two-stop linear gradient.
                    return __buildLinearGradientColor((sourceColor as ICssColor).color, (targetColor as ICssColor).color);
                }
                else if (targetColor is ILinearGradientColor)
                {
                    // For example, a CSS source #f00 and a linear target with stops #0f0 then #00f
                    // give a linear gradient from #f00 to #0f0.
                    return __buildLinearGradientColor((sourceColor as ICssColor).color, ((targetColor as ILinearGradientColor).colorStops.get(0)).color);
                }
                else if (targetColor is IRadialGradientColor)
                {
                    // With a plain source, the target's gradient kind decides the result kind.
                    return __buildRadialGradientColor((sourceColor as ICssColor).color, ((targetColor as IRadialGradientColor).colorStops.get(0)).color);
                }
            }
            else if (sourceColor is ILinearGradientColor)
            {
                // Linear and radial gradients are never mixed; the source is returned unchanged.
                if (targetColor is IRadialGradientColor)
                {
                    return sourceColor;
                }
                else if (targetColor is ILinearGradientColor)
                {
                    return __buildLinearGradientColor(((sourceColor as ILinearGradientColor).colorStops.get(((sourceColor as ILinearGradientColor).colorStops.Count - 1))).color, ((targetColor as ILinearGradientColor).colorStops.get(0)).color);
                }
                else if (targetColor is ICssColor)
                {
                    return __buildLinearGradientColor(((sourceColor as ILinearGradientColor).colorStops.get(((sourceColor as ILinearGradientColor).colorStops.Count - 1))).color, (targetColor as ICssColor).color);
                }
            }
            else if (sourceColor is IRadialGradientColor)
            {
                if (targetColor is ILinearGradientColor)
                {
                    return sourceColor;
                }
                else if (targetColor is IRadialGradientColor)
                {
                    // Two radial ends give a radial gradient from the source's last stop to the
                    // target's first stop.
                    return __buildRadialGradientColor(((sourceColor as IRadialGradientColor).colorStops.get(((sourceColor as IRadialGradientColor).colorStops.Count - 1))).color, ((targetColor as IRadialGradientColor).colorStops.get(0)).color);
                }
                else if (targetColor is ICssColor)
                {
                    // A radial source with a plain target stays radial.
                    return __buildRadialGradientColor(((sourceColor as IRadialGradientColor).colorStops.get(((sourceColor as IRadialGradientColor).colorStops.Count - 1))).color, (targetColor as ICssColor).color);
                }
            }
            // Any other type combination, including a null target, falls back to the source color.
            return sourceColor;
        }

        private ILinearGradientColor __buildLinearGradientColor(string sourceColor, string targetColor)
        {
            // Stops at offsets 0 and 1 place the source color at the start and the target color at
            // the end.
            var colorStops = new List<IColorStop>
                {
                    new _ColorStop(sourceColor, 0),
                    new _ColorStop(targetColor, 1)
                };
            // Every flow gradient uses angle 0, whatever the flow's direction in the layout.
            return _LinearGradientColor._fromDegree(0, colorStops);
        }

        private IRadialGradientColor __buildRadialGradientColor(string sourceColor, string targetColor)
        {
            var colorStops = new List<IColorStop>
                {
                    new _ColorStop(sourceColor, 0),
                    new _ColorStop(targetColor, 1)
                };
            // The start and end circles share the same center and the same radius of 0.5.
            IPoint center = DrawingFactory.buildPoint(0.5, 0.5);
            var radius = 0.5;
            return new _RadialGradientColor(center, radius, center, radius, colorStops);
        }

        protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            // The selected style is stacked from the global config, then the plot config, then the
            // flow option, so the flow's settings are applied last.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().selectedStyle);
            _OptionUtility._applyDataPointStyleOption(style,pointView._getPlotDefinition()._plotConfigOption.selectedStyle);
            var flowOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (flowOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, flowOption.selectedStyle);
            }
        }

        protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            // Uses the same three-layer order as the selected style.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().unselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.unselectedStyle);
            var flowOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (flowOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style,flowOption.unselectedStyle);
            }
        }

        protected override void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            // Hover skips the global config layer and starts from the plot config.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.hoverStyle);
            var flowOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (flowOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, flowOption.hoverStyle);
            }
        }

        protected override TPointView _toPointView(IPointView pointView)
        {
            // Views that are not Sankey flows are rejected with argument_invalid.
            if (pointView is ISankeyFlowView)
            {
                return pointView as TPointView;
            }
            else
            {
                throw new RuntimeError(ErrorCode.argument_invalid);
            }
        }

        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(0.75, "#fff", 1, "#fff", 1, "#fff", null);
        }

        protected override void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            // A null color leaves any existing fill and stroke in place; a non-null one sets both
            // to the same color.
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            var flowOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            SankeyColorMode colorMode = (flowOption != null) ? flowOption.colorMode : SankeyColorMode.Auto;
            // Auto mode applies the flow style and the view's internal style in full, including
            // fill and stroke.
            if (colorMode == SankeyColorMode.Auto)
            {
                if (flowOption != null)
                {
                    _OptionUtility._applyDataPointStyleOption(style, flowOption.style);
                }
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
            }
            else
            {
                // In Source, Target and Gradient modes, color comes from node styles: first the
                // config node style, then the node views' internal styles through
                // _applyNodeInternalColor.
                var sankeyNodeOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
                IStyleOption nodeStyleOption = null;

                if (sankeyNodeOption != null)
                {
                    nodeStyleOption = sankeyNodeOption.style;
                    _applyNodeColorOption(style, nodeStyleOption);
                }

                _applyNodeInternalColor(style, pointView, colorMode, nodeStyleOption);

                if(flowOption!=null)
                {
                    // Only opacity, width and dash settings come from the flow styles here, so
                    // their fill and stroke cannot override node colors.
                    __applyExtraStyleOption(style, flowOption.style);
                }
                __applyExtraStyleOption(style, pointView._internalStyle());
            }
        }

        protected void _applyNodeColorOption(IStyle style, IStyleOption nodeStyleOption)
        {
            // Only fill and stroke are copied, and each only when set; other style properties are
            // untouched.
            if (nodeStyleOption == null)
                return;
            if (nodeStyleOption.fill != null)
                style.fill = _OptionUtility._colorFromOption(nodeStyleOption.fill);

            if (nodeStyleOption.stroke != null)
                style.stroke = _OptionUtility._colorFromOption(nodeStyleOption.stroke);

        }

        private void __applyExtraStyleOption(IStyle style, IDataPointStyleOption dataPointStyleOption)
        {
            if (dataPointStyleOption == null)
                return;
            // Each of the four properties is copied only when set; fill and stroke are not copied.
            if (dataPointStyleOption.fillOpacity != null)
                style.fillOpacity = dataPointStyleOption.fillOpacity;

            if (dataPointStyleOption.strokeOpacity != null)
                style.strokeOpacity = dataPointStyleOption.strokeOpacity;

            if (dataPointStyleOption.strokeWidth != null)
                style.strokeWidth = dataPointStyleOption.strokeWidth;

            if (dataPointStyleOption.strokeDasharray != null)
                style.strokeDasharray = dataPointStyleOption.strokeDasharray;
        }

        /// <summary>
        /// Overwrites the config node colors with the relevant node view's internal fill or stroke
        /// when those are set; other modes leave the style unchanged.
        /// </summary>
        protected virtual void _applyNodeInternalColor(IStyle style, TPointView pointView, SankeyColorMode colorMode, IStyleOption nodeStyleOption)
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
                var sourceNodeView = pointView._getSourceNodeView();
                var targetNodeView = pointView._getTargetNodeView();

                var sourceNodeStyle = sourceNodeView._internalStyle();
                var targetNodeStyle = targetNodeView._internalStyle();

                IColor sourceFillColor = null;
                IColor sourceStrokeColor = null;
                IColor targetFillColor = null;
                IColor targetStrokeColor = null;

                if (sourceNodeStyle != null)
                {
                    sourceFillColor = sourceNodeStyle.fill != null ? _OptionUtility._colorFromOption(sourceNodeStyle.fill) : null;
                    sourceStrokeColor = sourceNodeStyle.stroke != null ? _OptionUtility._colorFromOption(sourceNodeStyle.stroke) : null;
                }

                if (targetNodeStyle != null)
                {
                    targetFillColor = targetNodeStyle.fill != null ? _OptionUtility._colorFromOption(targetNodeStyle.fill) : null;
                    targetStrokeColor = targetNodeStyle.stroke != null ? _OptionUtility._colorFromOption(targetNodeStyle.stroke) : null;
                }

                // A gradient fill is built only if at least one end has its own internal fill; the
                // other end then falls back to the config node fill, then its palette color. For
                // example, a source internal fill with no target fill and no config fill blends
                // into the target node's palette color.
                if (sourceFillColor != null || targetFillColor != null)
                {
                    sourceFillColor = _getActualSankeyColorModeColor(sourceFillColor, nodeStyleOption, sourceNodeView._paletteColor, true);
                    targetFillColor = _getActualSankeyColorModeColor(targetFillColor, nodeStyleOption, targetNodeView._paletteColor, true);

                    style.fill = _createFlowGradientColor(sourceFillColor, targetFillColor);
                }

                // Stroke follows the same rule as fill but independently, using stroke values.
                if (sourceStrokeColor != null || targetStrokeColor != null)
                {
                    sourceStrokeColor = _getActualSankeyColorModeColor(sourceStrokeColor, nodeStyleOption, sourceNodeView._paletteColor, false);
                    targetStrokeColor = _getActualSankeyColorModeColor(targetStrokeColor, nodeStyleOption, targetNodeView._paletteColor, false);

                    style.stroke = _createFlowGradientColor(sourceStrokeColor, targetStrokeColor);
                }
            }
        }

        /// <summary>
        /// Resolution order: the node's own color, then the config node style's fill or stroke
        /// chosen by the fill flag, then the node's palette color, which may be null.
        /// </summary>
        private IColor _getActualSankeyColorModeColor(IColor color, IStyleOption nodeStyleOption, IColor paletteColor, bool fill)
        {
            if (color != null)
                return color;
            if (nodeStyleOption != null)
            {
                if (fill && nodeStyleOption.fill != null)
                    return _OptionUtility._colorFromOption(nodeStyleOption.fill);
                else if (!fill && nodeStyleOption.stroke != null)
                    return _OptionUtility._colorFromOption(nodeStyleOption.stroke);
            }
            return paletteColor;
        }
    }
}
