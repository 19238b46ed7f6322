/*
 * Builds the look of Sankey flow links: their color, base style and selected, unselected and hover
 * styles. A flow's color is worked out once and stored on its view, chosen by the plot's flow
 * color mode: value encoding or a color iterator for None, the source or target node's palette
 * color, or a gradient between both node colors. Style options are applied in a fixed order,
 * global then plot then flow, so later layers go over earlier ones. In any mode other than None,
 * node colors are laid down first and flow options then add only opacity, width and dash settings.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// TPointView must be a reference type that is a Sankey flow view, so node and plot lookups are
    /// available on every point handled here.
    /// </summary>
    public class _SankeyFlowPointStyleBuilder<TPointView> : _PointStyleBuilder<TPointView>
        where TPointView : class, ISankeyFlowView
    {
        /// <summary>
        /// The stored _color is reused when set, so mode resolution runs only while it is null.
        /// Legend lightness is applied on every call and is not stored, so the cached value stays
        /// the unadjusted base color.
        /// </summary>
        protected override IColor _buildPointColor(TPointView pointView) 
        {
            var color = pointView._color;
            if (color == null)
            {
                color = _getColorByColorMode(pointView);
                pointView._color = color;
            }
            return _applyLegendLightness(color, pointView);
        }

        private IColor _getColorByColorMode(TPointView pointView) 
        {
            IColor result = null;
            // A missing flow option or colorMode counts as None.
            var colorMode = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow?.colorMode ?? SankeyColorMode.None;
            if (colorMode == SankeyColorMode.None)
            {
                // None mode tries value encoding first and draws from the color iterator only when
                // no value encoding is defined, which uses up one iterator color for that flow.
                result = _getColorByValueEncoding(pointView);
                if (result == null)
                {
                    result = _getColorIterator(pointView._getSankeyPlotView())._next(true);
                }
            }
            else if (colorMode == SankeyColorMode.Source)
            {
                // Source mode reads the source node's palette color directly, while target and
                // gradient modes go through overridable helpers that return null for a missing
                // target node.
                result = pointView._getSourceNodeView()._paletteColor;
            }
            else if (colorMode == SankeyColorMode.Target) 
            {
                result = _getTargetModeColor(pointView._getTargetNodeView());
            } else if (colorMode == SankeyColorMode.Gradient) {
                result = _getGradientModeColor(pointView._getSourceNodeView(), pointView._getTargetNodeView());
            }
            // A mode that matches none of the branches leaves the result null.
            return result;
        }

        /// <summary>
        /// An iterator defined for flows takes precedence; without one, flows share the plot area's
        /// iterator and so take colors from the same sequence as the rest of that plot area.
        /// </summary>
        private IColorIterator _getColorIterator(ISankeyPlotView sankeyPlotView)
        {
            var colorIterator = sankeyPlotView._getSankeyPlotDefinition()._getFlowColorIterator();
            if (colorIterator == null)
            {
                colorIterator = sankeyPlotView._getLayoutView()._getPlotAreaView()._colorIterator;
            }
            return colorIterator;
        }

        /// <summary>
        /// Returns null when there is no value encoding, which tells the caller to fall back to the
        /// iterator. The flow's weight is the value that gets colored; for a date field a non-null
        /// weight is wrapped in a Date so the provider receives a date value.
        /// </summary>
        private IColor _getColorByValueEncoding(TPointView pointView) 
        {
            var sankeyPlotView = pointView._getSankeyPlotView();
            var valueColorProvider = sankeyPlotView._getSankeyPlotDefinition()._flowValueColorProvider;
            var valueEncoding = sankeyPlotView._getSankeyPlotDefinition()._getGenericEncodingsDefinition()._getValueEncodingDefinition();
            if (valueEncoding != null)
            {
                var fieldDefinition = valueEncoding._fieldDefinition;
                var df = fieldDefinition._getDataField();
                var value = pointView._weight;
                var dataValue = _DataValueTypeUtility._toDataValueTypeOrNull(value);
                if (df is IDateDataField)
                {
                    if (value != null)
                    {
                        dataValue = new Date(value);
                    }
                }
                return valueColorProvider._colorWithValue(dataValue);
            }
            return null;
        }

        /// <summary>
        /// Overridable so subclasses can change how target mode picks a color; a null target node
        /// gives null.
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
        /// A gradient needs a target node and palette colors on both ends; otherwise null is
        /// returned. The source node itself is not checked for null.
        /// </summary>
        protected virtual IColor _getGradientModeColor(ISankeyNodeView sourceNode, ISankeyNodeView targetNode)
        {
            if (targetNode != null)
            {
                var sourceColor = sourceNode._paletteColor;
                var targetColor = targetNode._paletteColor;
                if (sourceColor != null && targetColor != null)
                {
                    return _createFlowGradientColor(sourceColor, targetColor);
                }
            }
            return null;
        }

        /// <summary>
        /// Joins two node colors into one flow color. A pattern on either side, a linear-to-radial
        /// or radial-to-linear pair, and any unmatched combination return the source color
        /// unchanged. When the source is a gradient, its last stop is paired with the target's
        /// first stop, so the flow runs from where the source ends to where the target begins.
        /// Example: source linear stops [red, blue], target CSS green, gives a linear gradient from
        /// blue to green. Gradients are expected to have at least one stop.
        /// </summary>
        public IColor _createFlowGradientColor(IColor sourceColor, IColor targetColor)
        {
            if (sourceColor is IPatternColor || targetColor is IPatternColor)
            {
                return sourceColor;
            }
            if (sourceColor is ICssColor)
            {
                if (targetColor is ICssColor)
                {
                    return _interpolateNodeColors(((ICssColor)sourceColor).color, ((ICssColor)targetColor).color);
                }
                if (targetColor is ILinearGradientColor)
                {
                    return _interpolateNodeColors(((ICssColor)sourceColor).color, ((ILinearGradientColor)targetColor).colorStops.get(0).color);
                }
                // A radial target turns a CSS source into a radial gradient, not a linear one.
                if (targetColor is IRadialGradientColor)
                {
                    return _interpolateColorStopAndColor(((ICssColor)sourceColor).color, ((IRadialGradientColor)targetColor).colorStops.get(0).color);
                }
            }
            if (sourceColor is ILinearGradientColor)
            {
                if (targetColor is IRadialGradientColor)
                {
                    return sourceColor; 
                }
                if (targetColor is ILinearGradientColor)
                {
                    return _interpolateNodeColors(((ILinearGradientColor)sourceColor).colorStops.get(((ILinearGradientColor)sourceColor).colorStops.Count - 1).color, ((ILinearGradientColor)targetColor).colorStops.get(0).color);
                }
                if (targetColor is ICssColor)
                {
                    return _interpolateNodeColors(((ILinearGradientColor)sourceColor).colorStops.get(((ILinearGradientColor)sourceColor).colorStops.Count - 1).color, ((ICssColor)targetColor).color);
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
                    return _interpolateColorStopAndColor(((IRadialGradientColor)sourceColor).colorStops.get(((IRadialGradientColor)sourceColor).colorStops.Count - 1).color, ((IRadialGradientColor)targetColor).colorStops.get(0).color);
                }
                if (targetColor is ICssColor)
                {
                    return _interpolateColorStopAndColor(((IRadialGradientColor)sourceColor).colorStops.get(((IRadialGradientColor)sourceColor).colorStops.Count - 1).color, ((ICssColor)targetColor).color);
                }
            }
            return sourceColor;
        }

        /// <summary>
        /// Two stops at offsets 0 and 1 (source, then target), laid out at a 90 degree angle.
        /// </summary>
        private ILinearGradientColor _interpolateNodeColors(string sourceColor, string targetColor)
        {
            var interpolatedColorStops = new List<IColorStop>
            {
                new _ColorStop(sourceColor, 0),
                new _ColorStop(targetColor, 1),
            };
            return _LinearGradientColor._fromDegree(90, interpolatedColorStops);
        }

        /// <summary>
        /// The same center (50, 50) and radius 50 are passed for both circles of the radial
        /// gradient.
        /// </summary>
        private IRadialGradientColor _interpolateColorStopAndColor(string sourceColor, string targetColor)
        {
            var interpolatedColorStops = new List<IColorStop>
            {
                new _ColorStop(sourceColor, 0),
                new _ColorStop(targetColor, 1),
            };
            var center = DrawingFactory.buildPoint(50, 50);
            var radius = 50;
            return new _RadialGradientColor(center, radius, center, radius, interpolatedColorStops);
        }

        /// <summary>
        /// Selected styles are applied from global config, then plot config, then the flow option,
        /// so the most specific setting is applied last.
        /// </summary>
        protected override void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().selectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.selectedStyle);
            var dataPointOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (dataPointOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, dataPointOption.selectedStyle);
            }
        }

        /// <summary>
        /// Follows the same three-level order as the selected style.
        /// </summary>
        protected override void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().unselectedStyle);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.unselectedStyle);
            var dataPointOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (dataPointOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, dataPointOption.unselectedStyle);
            }
        }

        /// <summary>
        /// Hover uses only the plot-level and flow-level hover styles; there is no global config
        /// step here.
        /// </summary>
        protected override void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.hoverStyle);
            var dataPointOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            if (dataPointOption != null)
            {
                _OptionUtility._applyDataPointStyleOption(style, dataPointOption.hoverStyle);
            }
        }

        /// <summary>
        /// The type check guards the cast; a point view that is not a Sankey flow view raises
        /// ErrorCode._ViewParameterIsInconsistent.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is ISankeyFlowView)
            {
                return (TPointView)pointView;
            }
            else
            {
                throw new RuntimeError(ErrorCode._ViewParameterIsInconsistent);
            }
        }

        /// <summary>
        /// Starting style for every flow before colors and options are applied over it.
        /// </summary>
        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(0.3, "#ffffff", 1, "none", 1, "none");
        }

        /// <summary>
        /// One color is used for both fill and stroke; a null color leaves the default style in
        /// place.
        /// </summary>
        protected override void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
        }

        /// <summary>
        /// In None mode the flow's style option and the point's internal style are applied in full,
        /// fill and stroke included. In other modes the order is node option colors, then node
        /// internal colors for the mode, then only opacity, width and dash values from flow
        /// options. As a result, flow fill and stroke settings do not replace node-derived colors
        /// in those modes.
        /// </summary>
        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            var dataPointOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().flow;
            var colorMode = dataPointOption?.colorMode ?? SankeyColorMode.None;
            if (colorMode == SankeyColorMode.None)
            {
                if (dataPointOption != null)
                {
                    _OptionUtility._applyDataPointStyleOption(style, dataPointOption.style);
                }
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
                return;
            }
            var nodeOption = pointView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
            IStyleOption nodeStyleOption = null;
            if (nodeOption != null) 
            {
                nodeStyleOption = nodeOption.style;
                _applyNodeColorOption(style, nodeStyleOption);
            }
            _applyNodeInternalColor(style, pointView, colorMode, nodeStyleOption);
            if (dataPointOption != null)
            {
                _applyFlowOptionToStyle(style, dataPointOption.style);
            }
            _applyFlowOptionToStyle(style, pointView._internalStyle());
        }

        /// <summary>
        /// Null-safe; fill and stroke are each replaced only when the option sets them.
        /// </summary>
        protected void _applyNodeColorOption(IStyle style, IStyleOption nodeStyleOption) 
        {
            if (nodeStyleOption == null) { return; }
            if (nodeStyleOption.fill != null)
            {
                style.fill = _OptionUtility._colorFromOption(nodeStyleOption.fill);
            }
            if (nodeStyleOption.stroke != null)
            {
                style.stroke = _OptionUtility._colorFromOption(nodeStyleOption.stroke);
            }
        }

        /// <summary>
        /// Copies only opacities, stroke width and dash array. Fill and stroke are left alone, so
        /// colors set from nodes earlier survive.
        /// </summary>
        private void _applyFlowOptionToStyle(IStyle style, IDataPointStyleOption dataPointOption) 
        {
            if (dataPointOption == null) { return; }
            if (dataPointOption.fillOpacity != null)
            {
                style.fillOpacity = dataPointOption.fillOpacity;
            }
            if (dataPointOption.strokeOpacity != null)
            {
                style.strokeOpacity = dataPointOption.strokeOpacity;
            }
            if (dataPointOption.strokeWidth != null)
            {
                style.strokeWidth = dataPointOption.strokeWidth;
            }
            if (dataPointOption.strokeDasharray != null)
            {
                style.strokeDasharray = dataPointOption.strokeDasharray;
            }
        }

        /// <summary>
        /// Source and Target copy that node's internal fill and stroke. Gradient builds a fill, and
        /// separately a stroke, only when at least one end has an internal color; the missing end
        /// falls back through _getNodeColor. Example: source internal fill red, no target fill, no
        /// node option fill, target palette blue gives a red-to-blue gradient. If neither end has
        /// an internal color, that channel keeps its earlier value.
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
                var sourceNode = pointView._getSourceNodeView();
                var targetNode = pointView._getTargetNodeView();
                var sourceStyle = sourceNode._internalStyle();
                var targetStyle = targetNode._internalStyle();

                var startColor = sourceStyle?.fill != null ? _OptionUtility._colorFromOption(sourceStyle.fill) : null;
                var endColor = targetStyle?.fill != null ? _OptionUtility._colorFromOption(targetStyle.fill) : null;

                var startStrokeColor = sourceStyle?.stroke != null ? _OptionUtility._colorFromOption(sourceStyle.stroke) : null;
                var endStrokeColor = targetStyle?.stroke != null ? _OptionUtility._colorFromOption(targetStyle.stroke) : null;

                if (!(startColor == null && endColor == null))
                {
                    startColor = _getNodeColor(startColor, nodeStyleOption, sourceNode._paletteColor, true);
                    endColor = _getNodeColor(endColor, nodeStyleOption, targetNode._paletteColor, true);
                    style.fill = _createFlowGradientColor(startColor, endColor);
                }

                if (!(startStrokeColor == null && endStrokeColor == null)) {
                    startStrokeColor = _getNodeColor(startStrokeColor, nodeStyleOption, sourceNode._paletteColor, false);
                    endStrokeColor = _getNodeColor(endStrokeColor, nodeStyleOption, targetNode._paletteColor, false);
                    style.stroke = _createFlowGradientColor(startStrokeColor, endStrokeColor);
                }
            }

        }

        /// <summary>
        /// Fallback chain: the node's own color, then the node option's fill or stroke (chosen by
        /// isFill), then the node's palette color, which may itself be null.
        /// </summary>
        private IColor _getNodeColor(IColor nodeColor, IStyleOption nodeStyleOption, IColor paletteColor, bool isFill) 
        {
            if (nodeColor != null) return nodeColor;
            if (nodeStyleOption != null)
            {
                if (isFill && nodeStyleOption.fill != null)
                {
                    return _OptionUtility._colorFromOption(nodeStyleOption.fill);
                }
                else if (!isFill && nodeStyleOption.stroke != null)
                {
                    return _OptionUtility._colorFromOption(nodeStyleOption.stroke);
                }
            }
            return paletteColor;
        }
    }
}
