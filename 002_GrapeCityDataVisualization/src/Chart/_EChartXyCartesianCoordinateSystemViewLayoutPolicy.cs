/*
 * Lays out an XY Cartesian coordinate system inside a given rectangle. It turns the padding into
 * pixels, works out the plot rectangle, and gives that rectangle's extent to every axis scale as
 * its range. It then places each axis beside the plot. Vertical axes are laid out before
 * horizontal ones, and both loops share one mutable _Padding: each axis placed outside the plot
 * shrinks it, so the next axis on the same side stacks further out. When the system can scroll,
 * the scales get a larger logical rectangle while the visible rectangle stays the plot rectangle,
 * and the result pairs the two.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _EChartXyCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IXyCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Source of the padding. It is read anew on every layout pass, so a null padding falls
        /// back to zero padding each time.
        /// </summary>
        private readonly ICoordinateSystemLayoutOption _layoutOption;

        public _EChartXyCartesianCoordinateSystemViewLayoutPolicy(ICoordinateSystemLayoutOption layoutOption)
        {
            this._layoutOption = layoutOption;
        }

        /// <summary>
        /// Accepts only views that are both Cartesian and XY and returns them typed for the layout
        /// step; any other view, including null, yields null.
        /// </summary>
        protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is ICartesianCoordinateSystemView)
            {
                if (view is IXyCartesianCoordinateSystemView)
                {
                    return view as IXyCartesianCoordinateSystemView;
                }
            }
            return null;
        }

        /// <summary>
        /// Axis ranges are set before any axis is placed, because placing an axis at its origin
        /// reads the other axis's scale to turn that origin into a pixel position.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            var horizontalAxisViews = ArrayExtension.asArray<ILineAxisView>(coordinateSystemView._getHorizontalAxisViews());
            var verticalAxisViews = ArrayExtension.asArray<ILineAxisView>(coordinateSystemView._getVerticalAxisViews());
            IPaddingOption padding = this._layoutOption.padding;
            if (padding == null)
            {
                // With no padding configured, all four sides default to zero: left and right as
                // percentages, top and bottom as pixels. Either way they resolve to zero pixels.
                padding = new _CoordinateSystemPaddingOption();
                padding.right = _ValueOptionExtension._percentageValueOption(0, null);
                padding.left = _ValueOptionExtension._percentageValueOption(0, null);
                padding.top = _ValueOptionExtension._pixelValueOption(0, null);
                padding.bottom = _ValueOptionExtension._pixelValueOption(0, null);
            }
            // A missing side counts as zero pixels. Percentages are fractions of the rectangle,
            // horizontal sides of its width and vertical sides of its height, so a left of 0.1 on
            // a 500-wide rectangle gives 50 pixels.
            ValueOptionType _leftType = padding.left != null ? padding.left.type : ValueOptionType.Pixel;
            double _left = padding.left != null ? padding.left.value : 0;
            ValueOptionType _topType = padding.top != null ? padding.top.type : ValueOptionType.Pixel;
            double _top = padding.top != null ? padding.top.value : 0;
            ValueOptionType _rightType = padding.right != null ? padding.right.type : ValueOptionType.Pixel;
            double _right = padding.right != null ? padding.right.value : 0;
            ValueOptionType _bottomType = padding.bottom != null ? padding.bottom.type : ValueOptionType.Pixel;
            double _bottom = padding.bottom != null ? padding.bottom.value : 0;
            _Padding _padding = new _Padding(_leftType == ValueOptionType.Percentage ? rectangle.width * _left : _left, _topType == ValueOptionType.Percentage ? rectangle.height * _top : _top,
                _rightType == ValueOptionType.Percentage ? rectangle.width * _right : _right, _bottomType == ValueOptionType.Percentage ? rectangle.height * _bottom : _bottom);
            IRectangle plotRect = this._calcLayoutRect(rectangle, _padding);
            IRectangle plotLogicRect = null;
            IRectangle plotRectAndPadding = null;
            if (coordinateSystemView._canScroll())
            {
                // The logical rectangle keeps the plot's top-left corner but divides its size by
                // the view size. A plot 400 wide with a horizontal view size of 0.5 gets a logical
                // width of 800, so the scales spread over that wider extent while only the plot
                // rectangle is visible.
                var logicRect = DrawingFactory.buildRectangle(plotRect.left, plotRect.top, plotRect.width / coordinateSystemView._getHorizontalViewSize(), plotRect.height / coordinateSystemView._getVerticalViewSize());
                this._layoutCoordinateSystemViews(coordinateSystemView, rectangle, logicRect, render, true);
                plotRectAndPadding = plotRect;
                plotLogicRect = logicRect;
            }
            else
            {
                // Without scrolling, the logical and visible rectangles are the same object.
                this._layoutCoordinateSystemViews(coordinateSystemView, rectangle, plotRect, render, true);
                plotRectAndPadding = plotRect;
                plotLogicRect = plotRect;
            }
            // Each vertical axis takes the first horizontal axis as its base, and each horizontal
            // axis takes the first vertical one; the base is used to map an explicit origin to a
            // position.
            foreach (var verticalAxisView in verticalAxisViews)
            {
                this._layoutVerticalAxisView(verticalAxisView, render, rectangle, context, _padding, plotLogicRect, plotRectAndPadding, ArrayExtension.get(horizontalAxisViews, 0));
            }
            foreach (var horizontalAxisView in horizontalAxisViews)
            {
                this._layoutHorizontalAxisView(horizontalAxisView, render, rectangle, context, _padding, plotLogicRect, plotRectAndPadding, ArrayExtension.get(verticalAxisViews, 0));
            }
            return new _CoordinateSystemLayoutResult(plotLogicRect, plotRectAndPadding);
        }

        /// <summary>
        /// The vertical range lists bottom before top, so rising scale values move upward on
        /// screen, where y grows downward. A dirty scale goes through _setRange and a clean one
        /// through _internalSetRange; the only caller here always passes true.
        /// </summary>
        protected void _setVerticalAxisRange(ILineAxisView verticalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                verticalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.bottom, plotLogicRect.top });
            }
            else
            {
                verticalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.bottom, plotLogicRect.top });
            }
        }

        /// <summary>
        /// Horizontal counterpart: the scale runs from the left edge to the right edge of the given
        /// rectangle.
        /// </summary>
        protected virtual void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                horizontalAxisView._scaleModel._setRange(new List<double>() { plotLogicRect.left, plotLogicRect.right });
            }
            else
            {
                horizontalAxisView._scaleModel._internalSetRange(new List<double>() { plotLogicRect.left, plotLogicRect.right });
            }
        }

        /// <summary>
        /// Shrinks the rectangle by the padding. If the padding exceeds a dimension, that dimension
        /// collapses to zero at the midpoint between the padded edges. For example, width 100 at
        /// left 0 with left padding 80 and right padding 60 gives width -40, so left moves from 80
        /// back to 60 and width becomes 0.
        /// </summary>
        protected IRectangle _calcLayoutRect(IRectangle rectangle, IPadding padding)
        {
            double width;
            double height;
            double top;
            double left = rectangle.left + padding._getLeft();
            top = rectangle.top + padding._getTop();
            width = rectangle.width - padding._getLeft() - padding._getRight();
            height = rectangle.height - padding._getTop() - padding._getBottom();
            if (width < 0)
            {
                left = left + width / 2;
                width = 0;
            }
            if (height < 0)
            {
                top = top + height / 2;
                height = 0;
            }
            return DrawingFactory.buildRectangle(left, top, width, height);
        }

        /// <summary>
        /// Measures the axis, then places its line rectangle and, when labels go on the other side,
        /// a separate label rectangle. With an explicit origin and a vertical base axis, the origin
        /// maps through that axis's scale to a y pixel, and the axis sits directly above it (Top)
        /// or below it (Bottom) without consuming padding. Otherwise it sits against the padded
        /// edge and that side's padding shrinks by its height.
        /// </summary>
        protected virtual void _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView verticalBaseAxisView)
        {
            ISize availableSize = DrawingFactory.buildSize(plotLogicRect.width, rectangle.height);
            var labelPosition = axisView.getLabelPosition();
            var heightList = this._getHorizontalAxisViewHeight(axisView, availableSize, render);
            double metricsHeight = ArrayExtension.get(heightList, 0);
            double labelHeight = ArrayExtension.get(heightList, 1);
            var position = axisView.getViewPosition();
            double? acture = axisView._getAcutalOrigin();
            bool hasOtherSide = axisView._hasOtherSide();
            // Recomputed from the shared padding on each call, so it reflects the space already
            // taken by axes placed earlier.
            IRectangle paddingClone = this._calcLayoutRect(rectangle, padding);
            double? otherSize = null;
            if (acture.HasValue && verticalBaseAxisView != null)
            {
                otherSize = verticalBaseAxisView._scaleModel._value(acture);
            }
            IRectangle rect = DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, metricsHeight);
            IRectangle otherrect = hasOtherSide ? DrawingFactory.buildRectangle(plotLogicRect.left, 0, plotLogicRect.width, labelHeight) : null;
            if (otherSize.HasValue)
            {
                if (position == Position.Top)
                {
                    rect.top = otherSize.Value - metricsHeight;
                }
                else if (position == Position.Bottom)
                {
                    rect.top = otherSize.Value;
                }
            }
            else
            {
                if (position == Position.Top)
                {
                    // Example: with a rectangle top of 0 and top padding 40, an axis 20 high gets
                    // rect.top 20 and leaves top padding 20. A second top axis 15 high then lands
                    // at 5.
                    rect.top = paddingClone.top - metricsHeight;
                    padding._top = padding._top - metricsHeight;
                }
                else if (position == Position.Bottom)
                {
                    rect.top = paddingClone.bottom;
                    padding._bottom = padding._bottom - metricsHeight;
                }
            }
            if (otherrect != null)
            {
                // The other-side label rectangle always goes to the padded edge and consumes
                // padding, even when the axis line itself follows the origin.
                if (labelPosition == Position.Top)
                {
                    otherrect.top = paddingClone.top - labelHeight;
                    padding._top = padding._top - labelHeight;
                }
                else if (labelPosition == Position.Bottom)
                {
                    otherrect.top = paddingClone.bottom;
                    padding._bottom = padding._bottom - labelHeight;
                }
            }
            // The context holds the content rectangle, and the other-side rectangle, only for the
            // duration of this axis's layout call. Both are cleared afterwards so later axes do
            // not see stale values.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotRect.height);
            if (!hasOtherSide)
            {
                axisView._layout(render, rect, context);
            }
            else
            {
                context._otherSideRect = otherrect;
                axisView._layout(render, rect, context);
                context._otherSideRect = null;
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Mirror of the horizontal case along x. An origin mapped through the horizontal base axis
        /// gives an x pixel; Left places the axis to its left and Right to its right. Without an
        /// origin, the axis stacks against the left or right padded edge and reduces that side's
        /// padding by its width.
        /// </summary>
        protected virtual void _layoutVerticalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, _Padding padding, IRectangle plotLogicRect, IRectangle plotRect, ILineAxisView horizontalBaseAxisView)
        {
            ISize availableSize = DrawingFactory.buildSize(rectangle.width, plotLogicRect.height);
            double? acture = axisView._getAcutalOrigin();
            var labelPosition = axisView.getLabelPosition();
            var widthList = this._getVerticanAxisViewWidth(axisView, availableSize, render);
            double metricsWidth = ArrayExtension.get(widthList, 0);
            double labelWidth = ArrayExtension.get(widthList, 1);
            var position = axisView.getViewPosition();
            bool hasOtherSide = axisView._hasOtherSide();
            IRectangle paddingClone = this._calcLayoutRect(rectangle, padding);
            double? otherSize = null;
            if (acture.HasValue && horizontalBaseAxisView != null)
            {
                otherSize = horizontalBaseAxisView._scaleModel._value(acture);
            }
            IRectangle rect = DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, metricsWidth);
            IRectangle otherrect = hasOtherSide ? DrawingFactory.buildRectangle(0, plotLogicRect.top, plotLogicRect.height, labelWidth) : null;
            if (otherSize.HasValue)
            {
                if (position == Position.Left)
                {
                    rect.left = otherSize.Value - metricsWidth;
                }
                else if (position == Position.Right)
                {
                    rect.left = otherSize.Value;
                }
            }
            else
            {
                if (position == Position.Left)
                {
                    rect.left = paddingClone.left - metricsWidth;
                    padding._left = padding._left - metricsWidth;
                }
                else if (position == Position.Right)
                {
                    rect.left = paddingClone.right;
                    padding._right = padding._right - metricsWidth;
                }
            }
            if (otherrect != null)
            {
                if (labelPosition == Position.Left)
                {
                    otherrect.left = paddingClone.left - labelWidth;
                    padding._left = padding._left - labelWidth;
                }
                else if (labelPosition == Position.Right)
                {
                    otherrect.left = paddingClone.right;
                    padding._right = padding._right - labelWidth;
                }
            }
            // Here the content rectangle takes the logical top and height but the visible width.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotRect.width, plotLogicRect.height);
            if (otherrect == null)
            {
                axisView._layout(render, rect, context);
            }
            else
            {
                context._otherSideRect = otherrect;
                axisView._layout(render, rect, context);
                context._otherSideRect = null;
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Returns [line height, other-side label height]. The measure is bounded by the suggested
        /// height. With other-side labels, only the lines count toward the first value and the
        /// labels give the second; otherwise the whole measured height counts and the second value
        /// is 0. A forced height then overrides, and a forced maximum caps last: a suggested 60 and
        /// a measured 80 give 60, and a forced maximum of 50 then gives 50.
        /// </summary>
        protected List<double> _getHorizontalAxisViewHeight(ILineAxisView hAxisView, ISize availableSize, IRender render)
        {
            double metricsHeight = 0;
            double otherHeight = 0;
            double lableMaxHeight = hAxisView._getSuggestHeight(availableSize.height);
            var measureResult = hAxisView._measure(render, DrawingFactory.buildSize(availableSize.width, lableMaxHeight));
            if (hAxisView._hasOtherSide())
            {
                metricsHeight = measureResult._linesSize.height > lableMaxHeight ? lableMaxHeight : measureResult._linesSize.height;
                otherHeight = measureResult._lablesSize.height;
            }
            else
            {
                metricsHeight = measureResult._size.height > lableMaxHeight ? lableMaxHeight : measureResult._size.height;
            }

            double? forceHeight = hAxisView._getForceHeight(availableSize.height);
            if (forceHeight.HasValue)
            {
                metricsHeight = forceHeight.Value;
            }
            double? forceMaxHeight = hAxisView._getForceMaxHeight(availableSize.height);
            if (forceMaxHeight.HasValue && metricsHeight > forceMaxHeight.Value)
            {
                metricsHeight = forceMaxHeight.Value;
            }
            return new List<double>() { metricsHeight, otherHeight };
        }

        /// <summary>
        /// Width counterpart returning [line width, other-side label width], worked out in the same
        /// order: bounded by the suggested width, replaced by a forced width, then capped by a
        /// forced maximum.
        /// </summary>
        protected List<double> _getVerticanAxisViewWidth(ILineAxisView vAxisView, ISize availableSize, IRender render)
        {
            double metricsWidth = 0;
            double otherWidth = 0;
            double lableMaxWidth = vAxisView._getSuggestWidth(availableSize.width);
            double height = availableSize.height;
            var resultMetricsWith = vAxisView._measure(render, DrawingFactory.buildSize(lableMaxWidth, height));
            if (vAxisView._hasOtherSide())
            {
                metricsWidth = resultMetricsWith._linesSize.height > lableMaxWidth ? lableMaxWidth : resultMetricsWith._linesSize.height;
                otherWidth = resultMetricsWith._lablesSize.height;
            }
            else
            {
                metricsWidth = resultMetricsWith._size.height > lableMaxWidth ? lableMaxWidth : resultMetricsWith._size.height;
            }
            double? forceWidth = vAxisView._getForceWidth(availableSize.width);
            if (forceWidth.HasValue)
            {
                metricsWidth = forceWidth.Value;
            }
            double? forceMaxWidth = vAxisView._getForceMaxWidth(availableSize.width);
            if (forceMaxWidth.HasValue && metricsWidth > forceMaxWidth.Value)
            {
                metricsWidth = forceMaxWidth.Value;
            }
            return new List<double>() { metricsWidth, otherWidth };
        }

        /// <summary>
        /// Sets every vertical and horizontal axis range from the given rectangle, and is called
        /// before any axis is placed.
        /// </summary>
        private void _layoutCoordinateSystemViews(IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle rectangle, IRectangle rect, IRender render, bool scaleDirty)
        {
            foreach (var verticalAxisView in coordinateSystemView._getVerticalAxisViews())
            {
                this._setVerticalAxisRange((ILineAxisView)verticalAxisView, rect, scaleDirty);
            }
            foreach (var horizontalAxisView in coordinateSystemView._getHorizontalAxisViews())
            {
                this._setHorizontalAxisRange((ILineAxisView)horizontalAxisView, rect, scaleDirty);
            }
        }
    }
}
