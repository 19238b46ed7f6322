/*
 * Builds a layout policy for "mirrorLine" cartesian views that splits the plot horizontally around
 * its midpoint. The plugin's builder checks the view kind and layout type, resolves a layout
 * option and returns a `_EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy`; any other view
 * gets null. That policy overrides three steps of the base xy policy. The horizontal axis range
 * and band cover only one half of the plot width. The vertical axis sits on the midpoint. During
 * each axis layout call, the render context temporarily holds the content rectangle and, when
 * labels go on the other side, the other-side rectangle; both are cleared afterwards.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorLineCartesianCoordinateSystemLayoutPlugin : ICoordinateSystemViewLayoutPolicyBuilder
    {
        /// <summary>
        /// Shared instance, so callers can register the plugin without constructing a new one.
        /// </summary>
        static public readonly _MirrorLineCartesianCoordinateSystemLayoutPlugin _defaultPlugin = new _MirrorLineCartesianCoordinateSystemLayoutPlugin();

        public _MirrorLineCartesianCoordinateSystemLayoutPlugin()
        {
            // Name, type and priority are fixed here; the properties have private setters, so they
            // cannot change after construction.
            name = "mirrorLineCartesianCoordinateSystemLayout";
            type = "layout";
            priority = 20.0;
        }

        public ICoordinateSystemViewLayoutPolicy _buildCoordinateSystemViewLayoutPolicy(ICoordinateSystemView view, Options.IConfigPluginOption option)
        {
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    var xyCoordinateSystemView = view as IXyCartesianCoordinateSystemView;
                    // Both the layout type and the coordinate system definition type must match; a
                    // mirrorLine view on a non-cartesian definition falls through to null.
                    if (xyCoordinateSystemView._getLayoutType() == "mirrorLine" && xyCoordinateSystemView._getCoordinateSystemDefinition()._getType() == "cartesian")
                    {
                        // Arguments already typed as a layout option are used as they are;
                        // otherwise the raw option is wrapped together with any strict-mode flag
                        // carried by the arguments.
                        var optionArguments = option?.arguments;
                        var strictMode = optionArguments is IOptionStrictMode ? ((IOptionStrictMode)optionArguments)._strictMode : null;
                        Options.ICoordinateSystemLayoutOption coordinateSystemLayoutOption = optionArguments is Options.ICoordinateSystemLayoutOption ? (Options.ICoordinateSystemLayoutOption)optionArguments : new Options._CoordinateSystemLayoutOption(optionArguments?.option(), strictMode);
                        return new _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy(coordinateSystemLayoutOption);
                    }
                }
            }

            // Null tells the caller this plugin does not handle the view.
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Returns itself for either of the two plugin names and null for every other name.
            if (name == IPluginNames.ObjectModelPipelineBuilder || name == IPluginNames.ViewLayoutPolicyBuilder)
                return this;
            return null;
        }
    }

    public class _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy : _EChartXyCartesianCoordinateSystemViewLayoutPolicy
    {
        public _EChartMirrorXyCartesianCoordinateSystemViewLayoutPolicy(Options.ICoordinateSystemLayoutOption layoutOption):base(layoutOption)
        {
        }

        /// <summary>
        /// The horizontal scale maps onto one half of the plot width, not all of it. With left 100,
        /// width 400 and right 500, a forward axis gets [300, 500] and a reversed axis gets [100,
        /// 300]. The scaleDirty flag only chooses between `_setRange` and `_internalSetRange`; both
        /// get the same range.
        /// </summary>
        protected override void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (horizontalAxisView._getIsForwardDirection()==true)
            {
                if (scaleDirty == true)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.left + plotLogicRect.width * 0.5, plotLogicRect.right });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.left + plotLogicRect.width * 0.5, plotLogicRect.right });
                }
            }
            else
            {
                if (scaleDirty == true)
                {
                    horizontalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.left, plotLogicRect.right - plotLogicRect.width * 0.5 });
                }
                else
                {
                    horizontalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.left, plotLogicRect.right - plotLogicRect.width * 0.5 });
                }
            }
        }

        protected override void _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView verticalBaseAxisView)
        {
            // The measuring bound uses the full plot width, even though the band drawn below is
            // only half that width.
            var maxSize = DrawingFactory.buildSize(plotLogicRect.width, rectangle.height);

            var height = _getHorizontalAxisViewHeight(axisView, maxSize, render);
            // Index 0 is the axis band height and index 1 is the height of the other-side label
            // band.
            var heightView = height[0];
            var heightLabel = height[1];

            var originValue = axisView._getAcutalOrigin();
            var pos = axisView.getViewPosition();
            var labelPos = axisView.getLabelPosition();
            var hasOtherSide = axisView._hasOtherSide();

            var layoutRect = _calcLayoutRect(rectangle, padding);
            double? vertivalValue = null;
            // The origin is mapped through the vertical base axis scale to a y position, so the
            // axis can cross the plot there instead of sitting at the plot edge.
            if (originValue!=null && verticalBaseAxisView!=null)
            {
                vertivalValue = verticalBaseAxisView._scaleModel._value(originValue);
            }
            // The band's x position and width match the half-width range set in
            // `_setHorizontalAxisRange`, so the forward axis occupies the right half. Top starts
            // at 0 and is set below.
            var viewRect = axisView._getIsForwardDirection()==true ? DrawingFactory.buildRectangle(plotLogicRect.left + plotLogicRect.width * 0.5, 0, plotLogicRect.width * 0.5, heightView) : DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width * 0.5, heightView);
            // Other-side labels span the full plot width, unlike the axis band.
            var otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, heightLabel) : null;

            if (vertivalValue != null)
            {
                if (pos == Position.Top)
                {
                    // For Top, the band ends at the crossing value. For Bottom, it starts there.
                    viewRect.top = vertivalValue.Value - heightView;
                }
                else if (pos == Position.Bottom)
                {
                    viewRect.top = vertivalValue.Value;
                }
            }
            else
            {
                // Without an origin or base axis, the band is attached outside the layout
                // rectangle's top or bottom edge. Any other position leaves top at 0.
                if (pos == Position.Top)
                {
                    viewRect.top = layoutRect.top - heightView;
                }
                else if (pos == Position.Bottom)
                {
                    viewRect.top = layoutRect.bottom;
                }
            }

            if (otherSideRect != null)
            {
                if (labelPos == Position.Top)
                {
                    otherSideRect.top = layoutRect.top - heightLabel;
                }
                else if (labelPos == Position.Bottom)
                {
                    otherSideRect.top = layoutRect.bottom;
                }
            }

            // The content rectangle is published only for the duration of the axis layout call and
            // cleared afterwards, so the next axis does not see stale bounds.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotRect.height);
            if (hasOtherSide)
            {
                // The other-side rectangle is visible to the axis only while it lays itself out,
                // then reset to null.
                context._otherSideRect = otherSideRect;
                axisView._layout(render, viewRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, viewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        protected override void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            // The vertical axis is measured against the full layout height and the plot height.
            var maxSize = DrawingFactory.buildSize(rectangle.width, plotLogicRect.height);
            var width = _getVerticanAxisViewWidth(axisView, maxSize, render);
            var widthView = width[0];
            var widthLabel = width[1];
            var pos = axisView.getViewPosition();
            var labelPos = axisView.getLabelPosition();
            var hasOtherSide = axisView._hasOtherSide();

            var layoutRect = _calcLayoutRect(rectangle, padding);

            // The band starts at the horizontal midpoint of the plot, the mirror line.
            var viewRect = DrawingFactory.buildRectangle(plotLogicRect.left + plotLogicRect.width * 0.5, plotLogicRect.top, plotLogicRect.height, widthView);
            var otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, widthLabel) : null;
            if (pos == Position.Left)
            {
                // For Left, the band shifts left by its own width so that its right edge sits on
                // the midpoint. For example, left 100, width 400 and widthView 40 give a midpoint
                // of 300 and a left edge of 260.
                viewRect.left = viewRect.left - widthView;
            }


            if (otherSideRect != null)
            {
                // Other-side labels are placed just outside the layout rectangle, and the matching
                // padding side is reduced by the label width. This mutates the caller's padding
                // object.
                if (labelPos == Position.Left)
                {
                    otherSideRect.left = layoutRect.left - widthLabel;
                    padding._left = padding._left - widthLabel;
                }
                else if (labelPos == Position.Right)
                {
                    otherSideRect.left = layoutRect.right;
                    padding._right = padding._right - widthLabel;
                }
            }

            // Like the horizontal case, the content bounds exist only during the axis layout call.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotRect.width, plotLogicRect.height);
            if (hasOtherSide)
            {
                context._otherSideRect = otherSideRect;
                axisView._layout(render, viewRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, viewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }
    }
}
