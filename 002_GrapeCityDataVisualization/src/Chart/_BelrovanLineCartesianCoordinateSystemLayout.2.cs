/*
 * Lays out a Cartesian coordinate system with line axes by shrinking the given rectangle for
 * option padding and for the room its axes and end labels need, then placing each axis beside the
 * resulting area. _layoutCoordinateSystem drives the flow and calls LayoutPlotArea several times.
 * Each call pushes the current plot rectangle into every axis scale, and the next measurement pass
 * reads tick pixels through those scales, so the order of calls matters. Axis padding collects in
 * one _Padding object whose sides are merged by taking the maximum. The area rectangle is shrunk
 * in place on each pass, while the caller's rectangle is only read.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    /// <summary>
    /// Layout policy for Cartesian views whose horizontal and vertical axis views are all
    /// ILineAxisView instances, as the casts in UpdateAxisRanges and the list conversion in
    /// _layoutCoordinateSystem require.
    /// </summary>
    public class _BelrovanLineCartesianCoordinateSystemLayout : ICoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Only the padding member of this option is read, once per layout, to compute the outer
        /// padding applied before any axis is measured.
        /// </summary>
        readonly ICoordinateSystemLayoutOption _layoutOption;

        /// <summary>
        /// The option must not be null, because _layoutCoordinateSystem reads its padding member
        /// with no check.
        /// </summary>
        public _BelrovanLineCartesianCoordinateSystemLayout(ICoordinateSystemLayoutOption layoutOption)
        {
            _layoutOption = layoutOption;
        }

        /// <summary>
        /// An axis counts as near-side when its position is Near and its labels are not Far. The
        /// angled-label overflow formulas use this to choose between the sine and cosine terms.
        /// </summary>
        bool IsNearSideAxis(IAxisView axis)
        {
            return axis._position() == AxisPosition.Near && axis._labels() != AxisPosition.Far;
        }

        /// <summary>
        /// Converts the optional padding sides into pixels. A missing side counts as 0 pixels. A
        /// Percentage value is multiplied directly, not divided by 100: left and right by the
        /// rectangle's width, top and bottom by its height. For example, width 400 with left set to
        /// Percentage 0.1 gives 40, and a Pixel left of 12 stays 12.
        /// </summary>
        _Padding CalculatePadding(IRectangle rect, IPaddingOption option)
        {
            var padding = new _Padding(0, 0, 0, 0);

            // With no padding option at all, the result is zero on every side.
            if (option is null)
                return padding;

            var leftType = option.left is object ? option.left.type : ValueOptionType.Pixel;
            var topType = option.top is object ? option.top.type : ValueOptionType.Pixel;
            var rightType = option.right is object ? option.right.type : ValueOptionType.Pixel;
            var bottomType = option.bottom is object ? option.bottom.type : ValueOptionType.Pixel;

            var leftValue = option.left is object ? option.left.value : 0;
            var topValue = option.top is object ? option.top.value : 0;
            var rightValue = option.right is object ? option.right.value : 0;
            var bottomValue = option.bottom is object ? option.bottom.value : 0;

            padding._left = leftType == ValueOptionType.Percentage ? rect.width * leftValue : leftValue;
            padding._right = rightType == ValueOptionType.Percentage ? rect.width * rightValue : rightValue;
            padding._top = topType == ValueOptionType.Percentage ? rect.height * topValue : topValue;
            padding._bottom = bottomType == ValueOptionType.Percentage ? rect.height * bottomValue : bottomValue;

            return padding;
        }

        /// <summary>
        /// Passes the range as [bottom, top], so the scale's range runs from the bottom pixel edge
        /// to the top one. setRange picks between _setRange and _internalSetRange, and every call
        /// in this class passes true.
        /// </summary>
        void SetVerticalRange(ILineAxisView axis, IRectangle rect, bool setRange)
        {
            if (setRange)
            {
                axis._scaleModel._setRange(new List<double> { rect.bottom, rect.top });
                return;
            }

            axis._scaleModel._internalSetRange(new List<double> { rect.bottom, rect.top });
        }

        /// <summary>
        /// The horizontal range runs [left, right], from the left pixel edge to the right one.
        /// </summary>
        void SetHorizontalRange(ILineAxisView axis, IRectangle rect, bool setRange)
        {
            if (setRange)
            {
                axis._scaleModel._setRange(new List<double> { rect.left, rect.right });
                return;
            }

            axis._scaleModel._internalSetRange(new List<double> { rect.left, rect.right });
        }

        /// <summary>
        /// Every axis view is cast to ILineAxisView, so a view of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        void UpdateAxisRanges(ICartesianCoordinateSystemView view, IRectangle rect, bool setRange)
        {
            foreach (var verticalAxis in view._getVerticalAxisViews())
            {
                SetVerticalRange((ILineAxisView)verticalAxis, rect, setRange);
            }

            foreach (var horizontalAxis in view._getHorizontalAxisViews())
            {
                SetHorizontalRange((ILineAxisView)horizontalAxis, rect, setRange);
            }
        }

        /// <summary>
        /// Shrinks the rectangle in place by the padding. If the paddings exceed the size, the size
        /// becomes 0 and the start edge moves back by a third of the overshoot. Example: left 100,
        /// width 50, padding left 40 and right 30 gives left 140 and width -20, which becomes left
        /// 140 - 20/3 ≈ 133.33 and width 0. Height and top work the same way.
        /// </summary>
        void ApplyPadding(IRectangle rect, _Padding padding)
        {
            var left = rect.left + padding._left;
            var width = rect.width - padding._left - padding._right;
            var top = rect.top + padding._top;
            var height = rect.height - padding._top - padding._bottom;

            if (width < 0)
            {
                left -= -width / 3.0f;
                width = 0;
            }

            if (height < 0)
            {
                top -= -height / 3.0f;
                height = 0;
            }

            rect.left = left;
            rect.top = top;
            rect.width = width;
            rect.height = height;
        }

        /// <summary>
        /// Mutates both area and plotRect. The area shrinks by this padding on top of any earlier
        /// shrinking, and then every axis range is updated from the new plot rectangle.
        /// </summary>
        void LayoutPlotArea(ICartesianCoordinateSystemView view, IRectangle area, IRectangle plotRect, _Padding padding)
        {
            ApplyPadding(area, padding);

            // When the view can scroll, the plot rectangle is the area divided by the view size on
            // each axis. For example, an area 600 wide with a horizontal view size of 0.5 gives a
            // plot width of 1200, anchored at the area's top-left corner.
            if (view._canScroll())
            {
                plotRect.left = area.left;
                plotRect.top = area.top;

                plotRect.height = area.height / view._getVerticalViewSize();
                plotRect.width = area.width / view._getHorizontalViewSize();
            }
            else
            {
                plotRect.left = area.left;
                plotRect.width = area.width;
                plotRect.top = area.top;
                plotRect.height = area.height;
            }
            // Later padding passes convert ticks to pixels through these updated ranges, so this
            // must follow every change to plotRect.
            UpdateAxisRanges(view, plotRect, true);
        }

        /// <summary>
        /// Linear and Logarithmic scales count as value axes. For horizontal axes this decides
        /// whether end-label overflow is measured.
        /// </summary>
        bool IsValueAxis(ILineAxisView axis)
        {
            var scaleType = axis._getScaleType();
            return scaleType == ValueScaleType.Linear || scaleType == ValueScaleType.Logarithmic;
        }

        /// <summary>
        /// Returns [axisSize, labelSize]. The axis is measured within the full width and its
        /// suggested height. With an other side, only the lines part is capped to the suggestion
        /// and the label size is kept as measured. Without one, the whole size is capped and the
        /// label size stays 0. A forced height then overrides the result, and a forced maximum caps
        /// it. Example: suggestion 50 and measured 60 give 50, and a forced max of 40 then gives
        /// 40.
        /// </summary>
        List<double> MeasureHorizontalAxis(ILineAxisView axis, ISize size, IRender render)
        {
            double labelSize = 0;
            double axisSize = 0;
            IAxisViewMetricsResult metrics = default;

            var suggestHeight = axis._getSuggestHeight(size.height);

            metrics = axis._measure(render, DrawingFactory.buildSize(size.width, suggestHeight));

            if (axis._hasOtherSide())
            {
                axisSize = metrics._linesSize.height > suggestHeight ? suggestHeight : metrics._linesSize.height;
                labelSize = metrics._lablesSize.height;
            }
            else
            {
                axisSize = metrics._size.height > suggestHeight ? suggestHeight : metrics._size.height;
            }

            var forceHeight = axis._getForceHeight(size.height);
            // A forced height replaces the measured size outright, even when it is larger than the
            // suggested height.
            if (!(forceHeight is null))
                axisSize = forceHeight.Value;

            var forceMaxHeight = axis._getForceMaxHeight(size.height);
            if (!(forceMaxHeight is null))
            {
                if (axisSize > forceMaxHeight)
                    axisSize = forceMaxHeight.Value;
            }

            return new List<double> { axisSize, labelSize };
        }

        /// <summary>
        /// Follows the same steps as MeasureHorizontalAxis, with the suggested, forced and
        /// forced-maximum widths in place of the heights. It returns [axisSize, labelSize], with
        /// labelSize 0 when the axis has no other side.
        /// </summary>
        List<double> MeasureVerticalAxis(ILineAxisView axis, ISize size, IRender render)
        {
            double labelSize = 0;
            double axisSize = 0;
            IAxisViewMetricsResult metrics = default;

            var suggestWidth = axis._getSuggestWidth(size.width);

            metrics = axis._measure(render, DrawingFactory.buildSize(suggestWidth, size.height));

            if (axis._hasOtherSide())
            {
                axisSize = metrics._linesSize.height > suggestWidth ? suggestWidth : metrics._linesSize.height;
                labelSize = metrics._lablesSize.height;
            }
            else
            {
                axisSize = metrics._size.height > suggestWidth ? suggestWidth : metrics._size.height;
            }

            var forceWidth = axis._getForceWidth(size.width);
            if (!(forceWidth is null))
                axisSize = forceWidth.Value;

            var forceMaxWidth = axis._getForceMaxWidth(size.width);
            if (!(forceMaxWidth is null))
            {
                if (axisSize > forceMaxWidth)
                    axisSize = forceMaxWidth.Value;
            }

            return new List<double> { axisSize, labelSize };
        }

        /// <summary>
        /// Returns true only when the axis has an origin, the cross axis exists and its scale has
        /// both a minimum and a maximum, and the origin is not at the edge matching the axis
        /// position. Example: a cross scale of 0..100 with origin 0 and position Near gives false.
        /// Origin 50 gives true, so the axis sits inside the plot and reserves no edge space.
        /// </summary>
        bool IsAxisAwayFromEdge(ILineAxisView axis, ILineAxisView crossAxis)
        {
            if (crossAxis is null)
                return false;

            var origin = axis._getAcutalOrigin();
            if (!(origin.HasValue))
                return false;

            var minimum = crossAxis._scaleModel._minimum;
            var maximum = crossAxis._scaleModel._maximum;
            if (!(minimum.HasValue))
                return false;
            if (!(maximum.HasValue))
                return false;

            var originValue = origin.Value;
            var minimumValue = minimum.Value;
            var maximumValue = maximum.Value;

            if (originValue == minimumValue && axis._position() == AxisPosition.Near)
                return false;

            if (originValue == maximumValue && axis._position() == AxisPosition.Far)
                return false;

            return true;
        }

        /// <summary>
        /// First sums, per side, the space the axes reserve at the top and bottom, so stacked axes
        /// on one side add up. Then, if requested, it finds how far the first and last major tick
        /// labels reach past the area's left and right edges. Every result is merged into the
        /// padding by maximum, so a side never shrinks here.
        /// </summary>
        void CalculateHorizontalAxesPadding(IRender render, List<ILineAxisView> axes, ILineAxisView crossAxis, IRectangle bounds, IRectangle area, IRectangle plotRect, _Padding padding, bool measureLabels)
        {
            double top = 0, bottom = 0, axisSize = 0, labelSize = 0;
            Position viewPosition = default, labelPosition = default;
            // Axes are measured against the plot width and the full bounds height.
            ISize size = DrawingFactory.buildSize(plotRect.width, bounds.height);
            foreach (var axis in axes)
            {
                viewPosition = axis.getViewPosition();
                labelPosition = axis.getLabelPosition();
                var sizes = MeasureHorizontalAxis(axis, size, render);
                axisSize = ArrayExtension.get(sizes, 0);
                labelSize = ArrayExtension.get(sizes, 1);
                var hasOtherSide = axis._hasOtherSide();
                double start = 0, end = 0;
                // An axis drawn at an inner origin reserves no thickness at the edge. Its
                // other-side labels, handled next, can still reserve space.
                if (!IsAxisAwayFromEdge(axis, crossAxis))
                {
                    if (viewPosition == Position.Top)
                        start = axisSize;
                    else if (viewPosition == Position.Bottom)
                        end = axisSize;
                }
                // Labels on the other side share their side with the axis, so that side takes the
                // larger of the two sizes rather than their sum.
                if (hasOtherSide && viewPosition != Position.None)
                {
                    if (labelPosition == Position.Top)
                        start = Math.max(labelSize, start);
                    else if (labelPosition == Position.Bottom)
                        end = Math.max(labelSize, end);
                }
                top += start;
                bottom += end;
            }
            // These maxima are written into the padding before label overflow is measured, so the
            // left and right results below only touch the other two sides.
            padding._top = Math.max(top, padding._top);
            padding._bottom = Math.max(bottom, padding._bottom);
            if (measureLabels)
            {
                double left = 0, right = 0;
                foreach (var axis in axes)
                {
                    var labels = axis._majorTickLabelViews();
                    // Axes without labels, or with label or view position None, add no overflow.
                    if (labels.Count != 0 && axis.getLabelPosition() != Position.None && axis.getViewPosition() != Position.None)
                    {
                        var correctAngle = axis._getCorrectAngle();
                        var angle = correctAngle is object ? correctAngle.Value : 0;
                        var count = labels.Count;
                        var reversed = axis._scaleModel._getReversed();
                        var isNearSide = IsNearSideAxis(axis);
                        var sizes = MeasureHorizontalAxis(axis, size, render);
                        var labelArea = DrawingFactory.buildSize(size.width, ArrayExtension.get(sizes, 0) + ArrayExtension.get(sizes, 1));
                        // For a reversed scale the label order is flipped, so the first label is
                        // the one at the left end.
                        var firstLabel = reversed ? ArrayExtension.get(labels, count - 1) : ArrayExtension.get(labels, 0);
                        var firstSize = axis._measureLabelSize(render, labelArea, firstLabel);
                        var firstOverflow = 0.0;

                        // At angle 0 a third of the label width is counted. For angles of 350 or
                        // more, or 170 or less, a third of the height is counted. Angles strictly
                        // between 170 and 350 use the rotated extent, with sine or cosine chosen
                        // by the angle's sign and the near side. Example: a label 60 wide at angle
                        // 0 gives 20.
                        if (angle == 0)
                        {
                            firstOverflow = firstSize.width / 3.0f;
                        }
                        else if (angle >= 350 || angle <= 170)
                        {
                            firstOverflow = firstSize.height / 3.0f;
                        }
                        else
                        {
                            firstOverflow = angle > 0 == isNearSide ? Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * firstSize.height : Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * firstSize.width;
                        }

                        // The distance from the area's left edge to the label's tick pixel is
                        // subtracted. With overflow 20 and the tick 5 pixels inside, 15 remains. A
                        // negative result is discarded by the maximum with the running left value,
                        // which starts at 0.
                        if (axis._scaleModel._value(firstLabel.tick) is object)
                            firstOverflow -= axis._scaleModel._value(firstLabel.tick).Value - area.left;

                        left = Math.max(left, firstOverflow);

                        // The last label is checked against the area's right edge in the same way,
                        // with the sine and cosine terms swapped in the rotated case.
                        var lastLabel = reversed ? ArrayExtension.get(labels, 0) : ArrayExtension.get(labels, count - 1);
                        var lastSize = axis._measureLabelSize(render, labelArea, lastLabel);
                        var lastOverflow = 0.0;

                        if (angle == 0)
                        {
                            lastOverflow = lastSize.width / 3.0f;
                        }
                        else if (angle >= 350 || angle <= 170)
                        {
                            lastOverflow = lastSize.height / 3.0f;
                        }
                        else
                        {
                            lastOverflow = angle > 0 == isNearSide ? Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * lastSize.width : Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * lastSize.height;
                        }

                        if (axis._scaleModel._value(lastLabel.tick) is object)
                            lastOverflow -= area.right - axis._scaleModel._value(lastLabel.tick).Value;

                        right = Math.max(right, lastOverflow);
                    }
                }
                // Overflow is merged by maximum, so the left and right padding are never reduced
                // below what earlier passes set.
                padding._left = Math.max(left, padding._left);
                padding._right = Math.max(right, padding._right);
            }
        }

        /// <summary>
        /// Vertical counterpart of CalculateHorizontalAxesPadding. Axis thickness is summed into
        /// the left and right padding, and end-label overflow goes into the top and bottom padding.
        /// </summary>
        void CalculateVerticalAxesPadding(IRender render, List<ILineAxisView> axes, ILineAxisView crossAxis, IRectangle bounds, IRectangle area, IRectangle plotRect, _Padding padding, bool measureLabels)
        {
            double left = 0, right = 0, axisSize = 0, labelSize = 0;
            Position viewPosition = default, labelPosition = default;
            // Axes are measured against the full bounds width and the plot height.
            ISize size = DrawingFactory.buildSize(bounds.width, plotRect.height);
            foreach (var axis in axes)
            {
                viewPosition = axis.getViewPosition();
                labelPosition = axis.getLabelPosition();
                var sizes = MeasureVerticalAxis(axis, size, render);
                axisSize = ArrayExtension.get(sizes, 0);
                labelSize = ArrayExtension.get(sizes, 1);
                var hasOtherSide = axis._hasOtherSide();
                double start = 0, end = 0;
                if (!IsAxisAwayFromEdge(axis, crossAxis))
                {
                    if (viewPosition == Position.Left)
                        start = axisSize;
                    else if (viewPosition == Position.Right)
                        end = axisSize;
                }
                if (hasOtherSide && viewPosition != Position.None)
                {
                    if (labelPosition == Position.Left)
                        start = Math.max(labelSize, start);
                    else if (labelPosition == Position.Right)
                        end = Math.max(labelSize, end);
                }
                left += start;
                right += end;
            }
            padding._left = Math.max(left, padding._left);
            padding._right = Math.max(right, padding._right);

            if (measureLabels)
            {
                double top = 0, bottom = 0;
                foreach (var axis in axes)
                {
                    var labels = axis._majorTickLabelViews();
                    if (labels.Count != 0 && axis.getLabelPosition() != Position.None && axis.getViewPosition() != Position.None)
                    {
                        var correctAngle = axis._getCorrectAngle();
                        var angle = correctAngle is object ? correctAngle.Value : 0;
                        var count = labels.Count;
                        var reversed = axis._scaleModel._getReversed();
                        var isNearSide = IsNearSideAxis(axis);
                        var sizes = MeasureVerticalAxis(axis, size, render);
                        var labelArea = DrawingFactory.buildSize(ArrayExtension.get(sizes, 0) + ArrayExtension.get(sizes, 1), size.height);
                        var firstLabel = reversed ? ArrayExtension.get(labels, count - 1) : ArrayExtension.get(labels, 0);
                        var firstSize = axis._measureLabelSize(render, labelArea, firstLabel);
                        var firstOverflow = 0.0;

                        // Here angle 0 counts a third of the label height, and the other case in
                        // the range counts a third of the width. This is the reverse of the
                        // horizontal rule, because these labels run along the vertical edge.
                        if (angle == 0)
                        {
                            firstOverflow = firstSize.height / 3.0f;
                        }
                        else if (angle >= 350 || angle <= 170)
                        {
                            firstOverflow = firstSize.width / 3.0f;
                        }
                        else
                        {
                            firstOverflow = angle > 0 == isNearSide ? Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * firstSize.height : Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * firstSize.width;
                        }

                        // The first label is measured against the area's bottom edge and feeds the
                        // bottom padding. The last label, below, is measured against the top edge
                        // and feeds the top padding.
                        if (axis._scaleModel._value(firstLabel.tick) is object)
                            firstOverflow -= area.bottom - axis._scaleModel._value(firstLabel.tick).Value;

                        bottom = Math.max(firstOverflow, bottom);

                        var lastLabel = reversed ? ArrayExtension.get(labels, 0) : ArrayExtension.get(labels, count - 1);
                        var lastSize = axis._measureLabelSize(render, labelArea, lastLabel);
                        var lastOverflow = 0.0;

                        if (angle == 0)
                        {
                            lastOverflow = lastSize.height / 3.0f;
                        }
                        else if (angle >= 350 || angle <= 170)
                        {
                            lastOverflow = lastSize.width / 3.0f;
                        }
                        else
                        {
                            lastOverflow = angle > 0 == isNearSide ? Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * lastSize.width : Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * lastSize.height;
                        }

                        if (axis._scaleModel._value(lastLabel.tick) is object)
                            lastOverflow -= axis._scaleModel._value(lastLabel.tick).Value - area.top;

                        top = Math.max(top, lastOverflow);
                    }
                }
                padding._top = Math.max(top, padding._top);
                padding._bottom = Math.max(bottom, padding._bottom);
            }
        }

        /// <summary>
        /// Positions one horizontal axis. With an origin and a cross axis, the axis rectangle sits
        /// at the origin pixel of the cross scale: above it for Top, below it for Bottom. Otherwise
        /// it sits just outside the area's top or bottom edge. For any other view position, top
        /// stays 0.
        /// </summary>
        void LayoutHorizontalAxis(IRender render, IRenderContext context, ILineAxisView axis, IRectangle bounds, IRectangle area, IRectangle plotRect, ILineAxisView crossAxis)
        {
            double axisSize = 0, labelSize = 0;
            Position viewPosition = default, labelPosition = default;
            ISize size = DrawingFactory.buildSize(plotRect.width, bounds.height);
            var origin = axis._getAcutalOrigin();
            var originPixel = default(double?);
            if (!(origin is null))
            {
                if (!(crossAxis is null))
                {
                    // The origin is turned into a pixel through the cross axis scale, so its range
                    // must already hold the final plot rectangle.
                    originPixel = crossAxis._scaleModel._value(origin);
                }
            }
            viewPosition = axis.getViewPosition();
            labelPosition = axis.getLabelPosition();
            var sizes = MeasureHorizontalAxis(axis, size, render);
            axisSize = ArrayExtension.get(sizes, 0);
            labelSize = ArrayExtension.get(sizes, 1);
            var hasOtherSide = axis._hasOtherSide();
            var axisRect = DrawingFactory.buildRectangle(plotRect.left, 0, plotRect.width, axisSize);
            // A label rectangle exists only for axes with an other side. It is always placed
            // outside the area's edge, never at the origin.
            var labelRect = hasOtherSide ? DrawingFactory.buildRectangle(plotRect.left, 0, plotRect.width, labelSize) : null;

            if (!(originPixel is null))
            {
                if (viewPosition == Position.Top)
                {
                    axisRect.top = originPixel.Value - axisSize;
                }
                else if (viewPosition == Position.Bottom)
                {
                    axisRect.top = originPixel.Value;
                }
            }
            else
            {
                if (viewPosition == Position.Top)
                {
                    axisRect.top = area.top - axisSize;
                }
                else if (viewPosition == Position.Bottom)
                {
                    axisRect.top = area.bottom;
                }
            }

            if (!(labelRect is null))
            {
                if (labelPosition == Position.Top)
                {
                    labelRect.top = area.top - labelSize;
                }
                else if (labelPosition == Position.Bottom)
                {
                    labelRect.top = area.bottom;
                }
            }

            // The content rectangle and the other-side rectangle are set only for this axis's
            // _layout call and are cleared right after, so the next axis never sees stale values.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotRect.left, plotRect.top, plotRect.width, area.height);

            if (hasOtherSide)
            {
                context._otherSideRect = labelRect;
                axis._layout(render, axisRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axis._layout(render, axisRect, context);
            }

            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Vertical counterpart of LayoutHorizontalAxis. The axis sits left or right of the origin
        /// pixel, or outside the area's left or right edge, and labels always sit outside the
        /// area's edge.
        /// </summary>
        void LayoutVerticalAxis(IRender render, IRenderContext context, ILineAxisView axis, IRectangle bounds, IRectangle area, IRectangle plotRect, ILineAxisView crossAxis)
        {
            double axisSize = 0, labelSize = 0;
            Position viewPosition = default, labelPosition = default;
            ISize size = DrawingFactory.buildSize(bounds.width, plotRect.height);
            var origin = axis._getAcutalOrigin();
            var originPixel = default(double?);
            if (!(origin is null))
            {
                if (!(crossAxis is null))
                {
                    originPixel = crossAxis._scaleModel._value(origin);
                }
            }
            labelPosition = axis.getLabelPosition();
            viewPosition = axis.getViewPosition();
            var sizes = MeasureVerticalAxis(axis, size, render);
            axisSize = ArrayExtension.get(sizes, 0);
            labelSize = ArrayExtension.get(sizes, 1);
            var hasOtherSide = axis._hasOtherSide();
            var axisRect = DrawingFactory.buildRectangle(0, plotRect.top, plotRect.height, axisSize);
            var labelRect = hasOtherSide ? DrawingFactory.buildRectangle(0, plotRect.top, plotRect.height, labelSize) : null;

            if (!(originPixel is null))
            {
                if (viewPosition == Position.Left)
                {
                    axisRect.left = originPixel.Value - axisSize;
                }
                else if (viewPosition == Position.Right)
                {
                    axisRect.left = originPixel.Value;
                }
            }
            else
            {
                if (viewPosition == Position.Left)
                {
                    axisRect.left = area.left - axisSize;
                }
                else if (viewPosition == Position.Right)
                {
                    axisRect.left = area.right;
                }
            }

            if (!(labelRect is null))
            {
                if (labelPosition == Position.Left)
                {
                    labelRect.left = area.left - labelSize;
                }
                else if (labelPosition == Position.Right)
                {
                    labelRect.left = area.right;
                }
            }

            // The content rectangle spans the area width and the plot height while this axis is
            // laid out.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotRect.left, plotRect.top, area.width, plotRect.height);

            if (!(labelRect is null))
            {
                context._otherSideRect = labelRect;
                axis._layout(render, axisRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axis._layout(render, axisRect, context);
            }

            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Runs the whole layout and returns the final plot rectangle together with the padded
        /// area. The caller's rectangle is only read, as the bounds and as the base for percentage
        /// padding. All shrinking happens on clones of it.
        /// </summary>
        public ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView coordinateSystemView)
        {
            IRectangle plotRect = default;
            ICartesianCoordinateSystemView cartesianView = default;
            List<ILineAxisView> horizontalAxes = default, verticalAxes = default;
            _Padding optionPadding = default, axesPadding = default;

            // A view that is not Cartesian gets the default result, which is null for this
            // interface type.
            if (!(coordinateSystemView is ICartesianCoordinateSystemView))
                return default(ICoordinateSystemLayoutResult);

            var area = rectangle.clone();

            cartesianView = coordinateSystemView as ICartesianCoordinateSystemView;

            verticalAxes = ArrayExtension.asArray<ILineAxisView>(cartesianView._getVerticalAxisViews());
            horizontalAxes = ArrayExtension.asArray<ILineAxisView>(cartesianView._getHorizontalAxisViews());

            // Percentage padding is computed from the original rectangle, before any axis space is
            // taken off.
            optionPadding = CalculatePadding(rectangle, _layoutOption.padding);
            axesPadding = new _Padding(0, 0, 0, 0);
            plotRect = rectangle.clone();

            // The first pass applies only option padding. It also gives every axis a range, so
            // that ticks can be turned into pixels during measurement.
            LayoutPlotArea(cartesianView, area, plotRect, optionPadding);

            // With only horizontal axes, end-label overflow is measured only when the first axis
            // is a value axis. No cross axis is given, so every axis reserves edge space.
            if (verticalAxes.Count == 0 && horizontalAxes.Count != 0)
            {
                if (IsValueAxis(ArrayExtension.get(horizontalAxes, 0)))
                {
                    CalculateHorizontalAxesPadding(render, horizontalAxes, null, rectangle, area, plotRect, axesPadding, true);
                }
                else
                {
                    CalculateHorizontalAxesPadding(render, horizontalAxes, null, rectangle, area, plotRect, axesPadding, false);
                }

                LayoutPlotArea(cartesianView, area, plotRect, axesPadding);
            }
            else if (verticalAxes.Count > 0)
            {
                // With only vertical axes, end-label overflow is always measured.
                if (horizontalAxes.Count == 0)
                {
                    CalculateVerticalAxesPadding(render, verticalAxes, null, rectangle, area, plotRect, axesPadding, true);
                    LayoutPlotArea(cartesianView, area, plotRect, axesPadding);
                }
                else
                {
                    // With both kinds of axes, vertical padding is found first, using the first
                    // horizontal axis as the cross axis. A clone of the area, shrunk by that
                    // padding alone, then serves as the reference for horizontal label overflow.
                    // The real area is shrunk only once, by the merged padding.
                    var horizontalArea = area.clone();

                    CalculateVerticalAxesPadding(render, verticalAxes, ArrayExtension.get(horizontalAxes, 0), rectangle, area, plotRect, axesPadding, true);
                    LayoutPlotArea(cartesianView, horizontalArea, plotRect, axesPadding);
                    if (IsValueAxis(ArrayExtension.get(horizontalAxes, 0)))
                    {
                        CalculateHorizontalAxesPadding(render, horizontalAxes, ArrayExtension.get(verticalAxes, 0), rectangle, horizontalArea, plotRect, axesPadding, true);
                    }
                    else
                    {
                        CalculateHorizontalAxesPadding(render, horizontalAxes, ArrayExtension.get(verticalAxes, 0), rectangle, horizontalArea, plotRect, axesPadding, false);
                    }
                    // The area has only had option padding so far, so applying the merged axis
                    // padding here takes each side off once.
                    LayoutPlotArea(cartesianView, area, plotRect, axesPadding);
                }
            }

            foreach (var verticalAxis in verticalAxes)
            {
                // Every vertical axis uses the first horizontal axis as its cross axis for origin
                // placement, and every horizontal axis below uses the first vertical axis.
                LayoutVerticalAxis(render, context, verticalAxis, rectangle, area, plotRect, ArrayExtension.get(horizontalAxes, 0));
            }

            foreach (var horizontalAxis in horizontalAxes)
            {
                LayoutHorizontalAxis(render, context, horizontalAxis, rectangle, area, plotRect, ArrayExtension.get(verticalAxes, 0));
            }

            // The result carries the plot rectangle, which can be larger than the area for a
            // scrolling view, and the area left after all padding.
            return new _CoordinateSystemLayoutResult(plotRect, area);
        }
    }
}
