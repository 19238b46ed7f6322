/*
 * Lays out an XY Cartesian coordinate system. Padding, given as pixels or as a fraction of the
 * rectangle, is turned into a plot rectangle, and that rectangle becomes the range of every axis
 * scale. Each vertical axis and then each horizontal axis is measured and placed, either across
 * the plot at the other orientation's origin or stacked outside the plot edges. One shared
 * _Padding instance is consumed as edge axes are placed, so later axes on the same side sit
 * further out. The render context carries the plot content rectangle, and any other-side label
 * rectangle, only for the length of each axis _layout call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Accepts only views that are both Cartesian and XY, and takes its padding from the layout
    /// option given at construction.
    /// </summary>
    public class _EChartXyCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IXyCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Its padding may be null, in which case each layout builds configured defaults.
        /// </summary>
        readonly ICoordinateSystemLayoutOption _layoutOption;
        public _EChartXyCartesianCoordinateSystemViewLayoutPolicy(ICoordinateSystemLayoutOption layoutOption)
        {
            _layoutOption = layoutOption;
        }
        protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            // Any view that does not implement both interfaces is converted to null.
            if (view is ICartesianCoordinateSystemView && view is IXyCartesianCoordinateSystemView) return view as IXyCartesianCoordinateSystemView;
            return null;
        }
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // The first axis of each orientation is passed as the base axis for the other
            // orientation, to find where origin-anchored axes cross.
            var vLineAxisViews = coordinateSystemView._getVerticalAxisViews().asArray<ILineAxisView>();
            var hLineAxisViews = coordinateSystemView._getHorizontalAxisViews().asArray<ILineAxisView>();
            var padding = _layoutOption.padding;
            // Default padding uses percentages for left and right and pixels for top and bottom,
            // all read from _Config.
            if (padding == null)
            {
                padding = new _CoordinateSystemPaddingOption(null, null);
                padding.right = _ValueOptionExtension._percentageValueOption(_Config.CoordinateSystemDefaultPaddingOptionRight, null);
                padding.left = _ValueOptionExtension._percentageValueOption(_Config.CoordinateSystemDefaultPaddingOptionLeft, null);
                padding.top = _ValueOptionExtension._pixelValueOption(_Config.CoordinateSystemDefaultPaddingOptionTop, null);
                padding.bottom = _ValueOptionExtension._pixelValueOption(_Config.CoordinateSystemDefaultPaddingOptionBottom, null);
            }
            // A missing side falls back to 0 pixels.
            var paddingLeft = padding.left?.type ?? ValueOptionType.Pixel;
            var left = padding.left?.value ?? 0;
            var paddingTop = padding.top?.type ?? ValueOptionType.Pixel;
            var top = padding.top?.value ?? 0;
            var paddingRight = padding.right?.type ?? ValueOptionType.Pixel;
            var right = padding.right?.value ?? 0;
            var paddingBottom = padding.bottom?.type ?? ValueOptionType.Pixel;
            var bottom = padding.bottom?.value ?? 0;
            // Percentages are fractions of the outer rectangle, e.g. left 0.05 with width 800
            // gives 40 px, while pixel values are used as is.
            var spadding = new _Padding(
                paddingLeft == ValueOptionType.Percentage ? rectangle.width * left : left,
                paddingTop == ValueOptionType.Percentage ? rectangle.height * top : top,
                paddingRight == ValueOptionType.Percentage ? rectangle.width * right : right,
                paddingBottom == ValueOptionType.Percentage ? rectangle.height * bottom : bottom
            );
            var plotLogicRect = _calcLayoutRect(rectangle, spadding);
            IRectangle plotRect = null;
            IRectangle plotPhisicalRect = null;
            // For a scrollable view the scale ranges span a rectangle scaled by the view-size
            // factors, e.g. plot width 600 with horizontal view size 0.5 gives 1200, while the
            // returned plot rectangle keeps the unscaled size.
            if (coordinateSystemView._canScroll())
            {
                var logicRect = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width / coordinateSystemView._getHorizontalViewSize(),
                    plotLogicRect.height / coordinateSystemView._getVerticalViewSize());
                // Ranges are set here always with scaleDirty true, and before any axis is
                // measured, because axis placement reads the base axis scale.
                _setAxisRanges(coordinateSystemView, rectangle, logicRect, render, true);
                plotRect = plotLogicRect;
                plotPhisicalRect = logicRect;
            }
            else
            {
                _setAxisRanges(coordinateSystemView, rectangle, plotLogicRect, render, true);
                plotRect = plotLogicRect;
                plotPhisicalRect = plotLogicRect;
            }
            // Vertical axes go first; both loops mutate spadding, so the order decides which edge
            // space each axis claims.
            foreach (var vLineAxisView in vLineAxisViews)
            {
                _layoutVerticalAxisView(vLineAxisView, render, rectangle, context, spadding, plotPhisicalRect, plotLogicRect, hLineAxisViews.get(0));
            }
            foreach (var hLineAxisView in hLineAxisViews)
            {
                _layoutHorizontalAxisView(hLineAxisView, render, rectangle, context, spadding, plotPhisicalRect, plotLogicRect, vLineAxisViews.get(0));
            }
            // Carries the scaled physical rectangle first and the unscaled plot rectangle second.
            return new _CoordinateSystemLayoutResult(plotPhisicalRect, plotRect);
        }
        /// <summary>
        /// The vertical range is listed bottom first, then top, the reverse of the screen y order;
        /// scaleDirty picks _setRange over _internalSetRange.
        /// </summary>
        protected void _setVerticalAxisRange(ILineAxisView verticalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                verticalAxisView._scaleModel._setRange(new List<double> { plotLogicRect.bottom, plotLogicRect.top });
            }
            else
            {
                verticalAxisView._scaleModel._internalSetRange(new List<double> { plotLogicRect.bottom, plotLogicRect.top });
            }
        }
        /// <summary>
        /// Horizontal range runs left to right; virtual so subclasses can change how the x range is
        /// set.
        /// </summary>
        protected virtual void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                horizontalAxisView._scaleModel._setRange(new List<double> { plotLogicRect.left, plotLogicRect.right });
            }
            else
            {
                horizontalAxisView._scaleModel._internalSetRange(new List<double> { plotLogicRect.left, plotLogicRect.right });
            }
        }
        /// <summary>
        /// Shrinks the rectangle by the padding, keeping width and height from going negative.
        /// </summary>
        protected IRectangle _calcLayoutRect(IRectangle rectangle, IPadding padding)
        {
            var left = rectangle.left + padding._getLeft();
            double width, height, top;

            width = rectangle.width - padding._getLeft() - padding._getRight();

            height = rectangle.height - padding._getTop() - padding._getBottom();
            // On overflow the rectangle collapses to zero width and shifts back by a third of the
            // excess, e.g. width 100, left 80, right 50 gives width -30, so left becomes
            // rectangle.left + 70 and width 0.
            if (width < 0)
            {
                left -= -width / 3;
                width = 0;
            }
            top = rectangle.top + padding._getTop();
            if (height < 0)
            {
                top -= -height / 3;
                height = 0;
            }
            return DrawingFactory.buildRectangle(left, top, width, height);
        }
        /// <summary>
        /// The caller passes the physical rectangle as plotLogicRect and the unscaled plot
        /// rectangle as plotRect.
        /// </summary>
        protected virtual void _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView verticalBaseAxisView)
        {
            var availableSize = DrawingFactory.buildSize(plotLogicRect.width, rectangle.height);
            var viewPosition = axisView.getViewPosition();
            var labelPosition = axisView.getLabelPosition();
            // items holds the line band height, then the other-side label height, which is 0 when
            // there is no other side.
            var items = _getHorizontalAxisViewHeight(axisView, availableSize, render);
            var height = items[0];
            var labelHeight = items[1];
            var origin = axisView._getAcutalOrigin();
            var hasOtherSide = axisView._hasOtherSide();
            // Built from the padding as already reduced by earlier axes, so edges here lie outside
            // those axes.
            var layoutRect = _calcLayoutRect(rectangle, padding);
            double? top = null;
            // With an origin and a base vertical axis, the axis is anchored at the origin's pixel
            // position on that axis's scale.
            if(origin != null && verticalBaseAxisView != null) {
                top = verticalBaseAxisView._scaleModel._value(origin);
            }
            // The top of 0 is a placeholder, kept when no branch below matches viewPosition.
            var viewRect = DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, height);
            var labelRect = hasOtherSide ? DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, labelHeight) : null;
            // Anchored axes sit above (middle) or below (end) the crossing line inside the plot,
            // so padding is left unchanged.
            if (top != null)
            {
                if (viewPosition == Position.middle)
                {
                    viewRect.top = top.Value - height;
                }
                if (viewPosition == Position.end)
                {
                    viewRect.top = top.Value;
                }
            }
            else
            {
                // Unanchored axes stack outside the plot; lowering _top or _bottom moves the next
                // axis's layoutRect edge further out by this height.
                if (viewPosition == Position.middle)
                {
                    viewRect.top = layoutRect.top - height;
                    padding._top -= height;
                }
                if (viewPosition == Position.end)
                {
                    viewRect.top = layoutRect.bottom;
                    padding._bottom -= height;
                }
            }

            // The label band always goes to an outer edge, even when the axis line is anchored at
            // the origin, and takes its own padding.
            if (labelRect != null)
            {
                if (labelPosition == Position.middle)
                {
                    labelRect.top = layoutRect.top - labelHeight;
                    padding._top -= labelHeight;
                }
                if (labelPosition == Position.end)
                {
                    labelRect.top = layoutRect.bottom;
                    padding._bottom -= labelHeight;
                }
            }
            // Content rectangle takes left, top and width from the physical rectangle and height
            // from the plot rectangle; it is cleared after layout.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotRect.height);
            // The other-side rectangle is set only around this axis's _layout call and reset to
            // null after it.
            if (hasOtherSide)
            {
                context._otherSideRect = labelRect;
                axisView._layout(render, viewRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, viewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Mirrors the horizontal layout along x, using start and end, where the horizontal one
        /// uses middle and end, to pick the left or right side.
        /// </summary>
        protected virtual void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            var availableSize = DrawingFactory.buildSize(rectangle.width, plotLogicRect.height);
            var labelPosition = axisView.getLabelPosition();
            var viewPosition = axisView.getViewPosition();
            // items holds the line band width, then the other-side label width.
            var items = _getVerticanAxisViewWidth(axisView, availableSize, render);
            var width = items[0];
            var labelWidth = items[1];
            var origin = axisView._getAcutalOrigin();
            var hasOtherSide = axisView._hasOtherSide();
            var layoutRect = _calcLayoutRect(rectangle, padding);
            double? left = null;
            // The crossing x comes from the first horizontal axis's scale at this axis's origin.
            if (origin != null && horizontalBaseAxisView != null)
            {
                left = horizontalBaseAxisView._scaleModel._value(origin);
            }
            var viewRect = DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, width);
            var labelRect = hasOtherSide ? DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, labelWidth) : null;
            // Anchored axes sit left (start) or right (end) of the crossing line without taking
            // padding.
            if (left != null)
            {
                if (viewPosition == Position.start)
                {
                    viewRect.left = left.Value - width;
                }
                if (viewPosition == Position.end)
                {
                    viewRect.left = left.Value;
                }
            }
            else
            {
                // Unanchored axes stack outward; lowering _left or _right pushes the next axis's
                // edge past this one.
                if (viewPosition == Position.start)
                {
                    viewRect.left = layoutRect.left - width;
                    padding._left -= width;
                }
                if (viewPosition == Position.end)
                {
                    viewRect.left = layoutRect.right;
                    padding._right -= width;
                }
            }

            if (labelRect != null)
            {
                if (labelPosition == Position.start)
                {
                    labelRect.left = layoutRect.left - labelWidth;
                    padding._left -= labelWidth;
                }
                if (labelPosition == Position.end)
                {
                    labelRect.left = layoutRect.right;
                    padding._right -= labelWidth;
                }
            }
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotRect.width, plotLogicRect.height);
            // labelRect is non-null exactly when hasOtherSide is true, so this matches the
            // horizontal check.
            if (labelRect != null)
            {
                context._otherSideRect = labelRect;
                axisView._layout(render, viewRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, viewRect, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }
        /// <summary>
        /// Starts from the suggested height, measures within it and keeps the smaller of suggested
        /// and measured; a forced height then overrides, and a forced maximum caps last.
        /// </summary>
        protected List<double> _getHorizontalAxisViewHeight(ILineAxisView hAxisView, ISize availableSize, IRender render)
        {
            double height = 0;
            var labelHeight = 0.0;
            IAxisViewMetricsResult measureResult;
            height = hAxisView._getSuggestHeight(availableSize.height);
            measureResult = hAxisView._measure(render, DrawingFactory.buildSize(availableSize.width, height));
            if (hAxisView._hasOtherSide())
            {
                // With other-side labels only the line band counts toward the height, and labels
                // are returned separately.
                height = measureResult._linesSize.height > height ? height : measureResult._linesSize.height;
                labelHeight = measureResult._lablesSize.height;
            }
            else
            {
                height = measureResult._size.height > height ? height : measureResult._size.height;
            }
            // Worked case: suggested 50 and measured 30 give 30; no forced height; a forced
            // maximum of 25 then yields 25.
            var forceHeight = hAxisView._getForceHeight(availableSize.height);
            if (forceHeight != null)
            {
                height = forceHeight.Value;
            }
            var forceMaxHeight = hAxisView._getForceMaxHeight(availableSize.height);
            if (forceMaxHeight != null && height > forceMaxHeight)
            {
                height = forceMaxHeight.Value;
            }
            return new List<double> { height, labelHeight };
        }
        /// <summary>
        /// Same order for width: suggested, measured cap, forced override, then forced maximum.
        /// </summary>
        protected List<double> _getVerticanAxisViewWidth(ILineAxisView vAxisView, ISize availableSize, IRender render)
        {
            double width = 0;
            var labelWidth = 0.0;
            IAxisViewMetricsResult measureResult;
            width = vAxisView._getSuggestWidth(availableSize.width);
            measureResult = vAxisView._measure(render, DrawingFactory.buildSize(width, availableSize.height));
            if (vAxisView._hasOtherSide())
            {
                width = measureResult._linesSize.height > width ? width : measureResult._linesSize.height;
                labelWidth = measureResult._lablesSize.height;
            }
            else
            {
                width = measureResult._size.height > width ? width : measureResult._size.height;
            }
            var forceWidth = vAxisView._getForceWidth(availableSize.width);
            if (forceWidth != null)
            {
                width = forceWidth.Value;
            }
            var forceMaxWidth = vAxisView._getForceMaxWidth(availableSize.width);
            if (forceMaxWidth != null && width > forceMaxWidth)
            {
                width = forceMaxWidth.Value;
            }
            return new List<double> { width, labelWidth };
        }
        /// <summary>
        /// Applies logicRect to every axis of both orientations; the explicit casts throw
        /// InvalidCastException for any axis that is not an ILineAxisView.
        /// </summary>
        void _setAxisRanges(IXyCartesianCoordinateSystemView self, IRectangle rectangle, IRectangle logicRect, IRender render, bool scaleDirty)
        {
            foreach (var axis in self._getVerticalAxisViews())
                _setVerticalAxisRange((ILineAxisView)axis, logicRect, scaleDirty);
            foreach (var axis in self._getHorizontalAxisViews())
                _setHorizontalAxisRange((ILineAxisView)axis, logicRect, scaleDirty);
        }
    }
}
