/*
 * Lays out a Cartesian coordinate system: it shrinks an outer rectangle by configured padding,
 * then by extra padding derived from measuring axis labels, and finally places each axis view in a
 * strip beside the remaining plot rectangle. _layoutCoordinateSystem drives the work: it turns the
 * padding option into pixels, calls _updateRect to shrink a working rectangle and push its extents
 * into every axis scale range, grows a second padding from label measurements, shrinks again, and
 * then lays out each axis. Two cloned rectangles are mutated in place throughout: one shrinks
 * toward the plot area, the other records the extent handed to the scales. Scale ranges are set
 * before labels are measured, because the overhang code converts tick values to pixels through
 * those scales.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using TS.Extension;
namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Layout policy for coordinate system views; it keeps no per-layout state, so all intermediate
    /// rectangles and paddings live in locals of _layoutCoordinateSystem.
    /// </summary>
    public class _BelrovanLineCartesianCoordinateSystemLayout : ICoordinateSystemViewLayoutPolicy
    {

        /// <summary>
        /// Source of the padding read by _layoutCoordinateSystem; set once by the constructor.
        /// </summary>
        readonly ICoordinateSystemLayoutOption option;

        public _BelrovanLineCartesianCoordinateSystemLayout(ICoordinateSystemLayoutOption layoutOption)
        {
            this.option = layoutOption;
        }

        /// <summary>
        /// Returns true when labels are outside; with auto labels, true only for a left-positioned
        /// axis; any other label setting, including a null result, gives false.
        /// </summary>
        bool _isOuterAxis(IAxisView axisView)
        {
            var labelPosition = axisView._labels().TryGetResult(null);
            var isPositionLeft = axisView._position() == AxisPosition.left;

            if (labelPosition == Labels.outside)
            {
                return true;
            }
            else if (labelPosition == Labels.auto)
            {
                return isPositionLeft;
            }
            return false;
        }

        /// <summary>
        /// Converts a padding option into pixel padding; a null option gives all zeros. A missing
        /// side counts as auto with value 0. Percentage sides are scaled by the rectangle width
        /// (left, right) or height (top, bottom); every other type uses the value as given.
        /// Example: left percentage 0.1 on a width of 500 gives 50, while left auto 12 stays 12.
        /// </summary>
        _Padding _getPaddingOfPaddingOption(IRectangle rect, IPaddingOption option)
        {
            var paddingOption = new _Padding(0, 0, 0, 0);
            if (option == null)
            {
                return paddingOption;
            }
            var leftValueType = option.left == null ? ValueOptionType.auto : option.left.type;
            var topValueType = option.top == null ? ValueOptionType.auto : option.top.type;
            var rightValueType = option.right == null ? ValueOptionType.auto : option.right.type;
            var bottomValueType = option.bottom == null ? ValueOptionType.auto : option.bottom.type;

            var leftValue = option.left == null ? 0 : option.left.value;
            var topValue = option.top == null ? 0 : option.top.value;
            var rightValue = option.right == null ? 0 : option.right.value;
            var bottomValue = option.bottom == null ? 0 : option.bottom.value;

            paddingOption._left = leftValueType == ValueOptionType.percentage ? rect.width * leftValue : leftValue;
            paddingOption._right = rightValueType == ValueOptionType.percentage ? rect.width * rightValue : rightValue;
            paddingOption._top = topValueType == ValueOptionType.percentage ? rect.height * topValue : topValue;
            paddingOption._bottom = bottomValueType == ValueOptionType.percentage ? rect.height * bottomValue : bottomValue;

            return paddingOption;
        }

        /// <summary>
        /// Vertical axes get the range [bottom, top], so the first range entry is the bottom edge.
        /// isRecord picks _setRange over _internalSetRange.
        /// </summary>
        void _initAxisRange(ILineAxisView axisView, IRectangle rect, bool isRecord)
        {
            if (isRecord)
            {
                axisView._scaleModel._setRange(new List<double>() { rect.bottom, rect.top });
            }
            else
            {
                axisView._scaleModel._internalSetRange(new List<double>() { rect.bottom, rect.top });
            }
        }

        /// <summary>
        /// Horizontal axes get the range [left, right].
        /// </summary>
        void _initAxisReverseRange(ILineAxisView axisView, IRectangle rect, bool isRecord)
        {
            if (isRecord)
            {
                axisView._scaleModel._setRange(new List<double>() { rect.left, rect.right });
            }
            else
            {
                axisView._scaleModel._internalSetRange(new List<double>() { rect.left, rect.right });
            }
        }

        /// <summary>
        /// Pushes the rectangle into every axis scale; each axis view is cast to ILineAxisView, so
        /// any other axis type throws InvalidCastException here.
        /// </summary>
        private void _orthogonalCoordinateSystemUpdateRange(ICartesianCoordinateSystemView view, IRectangle rect, bool isRecord)
        {
            view._getVerticalAxisViews().ForEach((s) =>
            {
                _initAxisRange((ILineAxisView)s, rect, isRecord);
            });
            view._getHorizontalAxisViews().ForEach((s) =>
            {
                _initAxisReverseRange((ILineAxisView)s, rect, isRecord);
            });
        }

        /// <summary>
        /// Shrinks the rectangle in place by the padding. When padding exceeds the size, the size
        /// is clamped to 0 and the origin is pulled back by 1/24 of the overflow: width 100 with
        /// left 80 and right 44 gives width -24, so x ends at left + 80 - 1 and width 0. Height is
        /// handled the same way.
        /// </summary>
        void _updateRectAsPaddingOption(IRectangle rect, _Padding paddingOption)
        {
            var x = rect.left;
            var y = rect.top;
            var width = rect.width;
            var height = rect.height;

            x += paddingOption._left;
            width -= paddingOption._left + paddingOption._right;
            y += paddingOption._top;
            height -= paddingOption._top + paddingOption._bottom;

            if (width < 0)
            {
                x -= -width / 24;
                width = 0;
            }
            if (height < 0)
            {
                y -= -height / 24;
                height = 0;
            }

            rect.left = x;
            rect.top = y;
            rect.height = height;
            rect.width = width;
        }

        /// <summary>
        /// Shrinks rect by the padding, then copies parts of it into record and sets every axis
        /// scale range from record. Only left is always copied; the other fields of record keep
        /// whatever they held before unless the branch for the current scroll state and orientation
        /// writes them.
        /// </summary>
        void _updateRect(ICartesianCoordinateSystemView view, IRectangle rect, IRectangle record, _Padding paddingOption)
        {
            this._updateRectAsPaddingOption(
                rect,
                paddingOption
            );
            // Without scrolling, the scrolling dimension is divided by the view size: a vertical
            // view of height 400 with a vertical view size of 2 gives a record height of 200. In
            // the horizontal case record.top and record.height are left untouched.
            if (!view._canScroll())
            {
                record.left = rect.left;
                switch (_Utility._getDirection(view._getOrientation()))
                {
                    case _Direction.vertical:
                        record.height = rect.height / view._getVerticalViewSize();
                        record.top = rect.top;
                        break;
                    case _Direction.horizontal:
                        record.width = rect.width / view._getHorizontalViewSize();
                        break;
                }
            }
            else
            {
                // With scrolling, the cross dimension is copied as is: width (and top) for
                // vertical orientation, height for horizontal.
                record.left = rect.left;
                switch (_Utility._getDirection(view._getOrientation()))
                {
                    case _Direction.vertical:
                        record.width = rect.width;
                        record.top = rect.top;
                        break;
                    case _Direction.horizontal:
                        record.height = rect.height;
                        break;
                }
            }
            // Ranges come from record rather than rect, so the scales span the record extent;
            // later label-overhang math reads tick pixels from these ranges.
            _orthogonalCoordinateSystemUpdateRange(view, record, true);
        }

        /// <summary>
        /// Decides the isReverseAxis flag in _layoutCoordinateSystem and which trig term sizes
        /// rotated labels. Linear scales give true and logarithmic false; any other scale type
        /// falls back to position, true only for a right axis.
        /// </summary>
        bool _isAyisMainSideStart(ILineAxisView axisView)
        {
            var option = axisView._getScaleType();
            var axisPosition = axisView._position();
            if (option == ValueScaleType.linear)
            {
                return true;
            }
            else if (option == ValueScaleType.logarithmic)
            {
                return false;
            }

            if (axisPosition == AxisPosition.left)
            {
                return false;
            }
            else if (axisPosition == AxisPosition.right)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns [minHeight, labelHeight], measured at the axis's suggested height. With an other
        /// side, minHeight is the lines height capped at the suggestion and labelHeight is the
        /// separate labels height; otherwise minHeight is the whole measured height capped and
        /// labelHeight stays 0. A forced height overrides that, and a forced maximum then caps the
        /// result, even a forced one: measured 60, suggestion 40, max 30 gives 30.
        /// </summary>
        private List<double> _getVerticalAxisComputedSize(ILineAxisView axisView, ISize availableSize, IRender render)
        {
            double minHeight = 0,
                   labelHeight = 0;

            var suggestHeight = axisView._getSuggestHeight(availableSize.height);
            IAxisViewMetricsResult metrics = axisView._measure(render, DrawingFactory.buildSize(availableSize.width, suggestHeight));
            if (axisView._hasOtherSide())
            {
                minHeight = metrics._linesSize.height > suggestHeight ? suggestHeight : metrics._linesSize.height;
                labelHeight = metrics._lablesSize.height;
            }
            else
            {
                minHeight = metrics._size.height > suggestHeight ? suggestHeight : metrics._size.height;
            }

            var forceHeight = axisView._getForceHeight(availableSize.height);
            if (forceHeight != null)
            {
                minHeight = (double)forceHeight;
            }
            var forceMaxHeight = axisView._getForceMaxHeight(availableSize.height);
            if (forceMaxHeight != null && minHeight > forceMaxHeight)
            {
                minHeight = (double)forceMaxHeight;
            }

            return new List<double>()
            {
                minHeight, labelHeight
            };
        }

        /// <summary>
        /// Same steps as the vertical version, with the suggested, forced and maximum widths taking
        /// the place of heights; the result is [minWidth, labelWidth] and labelWidth is 0 without
        /// an other side.
        /// </summary>
        private List<double> _getHorizontalAxisComputedSize(ILineAxisView axisView, ISize availableSize, IRender render)
        {
            double minWidth = 0,
                   labelWidth = 0;

            var suggestWidth = axisView._getSuggestWidth(availableSize.width);
            IAxisViewMetricsResult metrics = axisView._measure(render, DrawingFactory.buildSize(suggestWidth, availableSize.height));

            if (axisView._hasOtherSide())
            {
                minWidth = metrics._linesSize.height > suggestWidth ? suggestWidth : metrics._linesSize.height;
                labelWidth = metrics._lablesSize.height;
            }
            else
            {
                minWidth = metrics._size.height > suggestWidth ? suggestWidth : metrics._size.height;
            }

            var forceWidth = axisView._getForceWidth(availableSize.width);
            if (forceWidth != null)
            {
                minWidth = (double)forceWidth;
            }
            var forceMaxWidth = axisView._getForceMaxWidth(availableSize.width);
            if (forceMaxWidth != null && minWidth > forceMaxWidth)
            {
                minWidth = (double)forceMaxWidth;
            }

            return new List<double>()
            {
                minWidth, labelWidth
            };
        }

        /// <summary>
        /// Returns false when there is no dependency axis, no origin, an unknown dependency minimum
        /// or maximum, or no categories, and also when the origin sits at the minimum for a bottom
        /// axis or at the maximum for a top axis; every other case is true.
        /// </summary>
        bool _isIndentByCategoryAxisDependency(ILineAxisView axis, ILineAxisView dependencyAxis)
        {
            if (dependencyAxis == null)
            {
                return false;
            }

            var actualOrigin = axis._getAcutalOrigin();
            if (actualOrigin == null)
            {
                return false;
            }

            var dependencyMin = dependencyAxis._scaleModel._minimum;
            var dependencyMax = dependencyAxis._scaleModel._maximum;

            if (dependencyMin == null || dependencyMax == null)
            {
                return false;
            }

            var origin = (double)actualOrigin;
            var min = (double)dependencyMin;
            var max = (double)dependencyMax;

            if (axis._scaleModel._getCategoryCount() == 0)
            {
                return false;
            }

            if (origin == min && axis._position() == AxisPosition.bottom)
            {
                return false;
            }

            if (origin == max && axis._position() == AxisPosition.top)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Grows paddingOption from the horizontal axes in two passes. The first adds label strip
        /// sizes to top or bottom; the second, run only when isReverseAxis is false, measures how
        /// far the first and last tick labels stick out past the left and right edges of
        /// paddingOfOuterAxis. Results are merged with Math.MAX, so existing padding only grows.
        /// </summary>
        private void _updateVerticalAxisPaddingOption(IRender render, List<ILineAxisView> horizontalAxises, ILineAxisView mainAxis, IRectangle paddingOfOuterAxis, IRectangle rectangle, IRectangle availableRect, _Padding paddingOption, bool isReverseAxis)
        {

            var top = 0.0;
            var bottom = 0.0;
            // Width comes from availableRect but height from rectangle, as positioned by the
            // caller.
            var availableSize = DrawingFactory.buildSize(availableRect.width, rectangle.height);
            horizontalAxises.ForEach((s) =>
            {
                Position labelPosition = s.getLabelPosition();
                Position viewPosition = s.getViewPosition();

                var size = _getVerticalAxisComputedSize(s, availableSize, render);
                var labelSize = size.get(1);

                var hasOtherSide = s._hasOtherSide();

                var beyondWidth = 0.0;
                var beyondLabelWidth = 0.0;

                // Only axes without an other side and with a view position other than outside
                // contribute: inside labels add to top, outside labels add to bottom, summed
                // across axes.
                if (!hasOtherSide && viewPosition != Position.outside)
                {
                    if (labelPosition == Position.inside)
                    {
                        beyondWidth = Math.MAX(labelSize, beyondWidth);
                    }
                    else if (labelPosition == Position.outside)
                    {
                        beyondLabelWidth = Math.MAX(labelSize, beyondLabelWidth);
                    }
                }
                top += beyondWidth;
                bottom += beyondLabelWidth;
            });

            paddingOption._top = Math.MAX(top, paddingOption._top);
            paddingOption._bottom = Math.MAX(bottom, paddingOption._bottom);

            if (!isReverseAxis)
            {
                var left = 0.0;
                var right = 0.0;
                horizontalAxises.ForEach((s) =>
                {
                    // An empty label list is skipped because the code below indexes the first and
                    // last label.
                    var majorTickLabelViews = s._majorTickLabelViews();
                    if (majorTickLabelViews.Count == 0)
                    {
                        return;
                    }


                    // Axes whose labels or view sit outside add no side overhang.
                    if (s.getLabelPosition() == Position.outside || s.getViewPosition() == Position.outside)
                    {
                        return;
                    }

                    // A null label angle is treated as 0 degrees.
                    var angle = _Utility._toNonNullNumber(s._getCorrectAngle(), 0);
                    var majorTickLabelViewCount = majorTickLabelViews.Count;
                    var isReversed = s._scaleModel._getReversed();
                    var isLiner = _isAyisMainSideStart(s);
                    var computedHeight = _getHorizontalAxisComputedSize(s, availableSize, render);
                    // Labels are measured in a box as tall as the axis main size plus its label
                    // size.
                    var avilableSize = DrawingFactory.buildSize(availableSize.width, computedHeight.get(0) + computedHeight.get(1));

                    // The label at the scale start is the first one, or the last when the scale is
                    // reversed.
                    var mainAxisDeependencyLabel = isReversed ? majorTickLabelViews[majorTickLabelViewCount - 1] : majorTickLabelViews[0];
                    var mainAxisDeependencyLabelSize = s._measureLabelSize(render, avilableSize, mainAxisDeependencyLabel);
                    var mainAxisDeependencyWidth = 0.0;

                    // Overhang estimate: angle 0 uses width/24 (a 48-wide label gives 2); angles
                    // strictly between -17 and 17 use height/24; larger angles use
                    // sin(|angle|)·height when the sign of the angle matches the
                    // _isAyisMainSideStart result, else cos(|angle|)·width. At 45 degrees with
                    // height 20 the sine branch gives about 14.1.
                    if (angle == 0)
                    {
                        mainAxisDeependencyWidth = mainAxisDeependencyLabelSize.width / 24;
                    }
                    else if (angle < 17 && angle > -17)
                    {
                        mainAxisDeependencyWidth = mainAxisDeependencyLabelSize.height / 24;
                    }
                    else
                    {
                        mainAxisDeependencyWidth = angle > 0 == isLiner ? Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * mainAxisDeependencyLabelSize.height : (Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * mainAxisDeependencyLabelSize.width);
                    }
                    // Subtracts the distance from the record's left edge to the tick, so only the
                    // part past that edge counts: overhang 30 with the tick at 110 and left at 100
                    // leaves 20. A null tick position skips this.
                    var mainAxisDeependencyWidthIndentWidth = s._scaleModel._value(mainAxisDeependencyLabel.tick);
                    if (mainAxisDeependencyWidthIndentWidth != null)
                    {
                        mainAxisDeependencyWidth -= (double)mainAxisDeependencyWidthIndentWidth - paddingOfOuterAxis.left;
                    }

                    // left starts at 0, so a negative overhang never reduces it.
                    left = Math.MAX(left, mainAxisDeependencyWidth);

                    // The label at the scale end is the last one, or the first when reversed.
                    var verticalDeependencyLabel = isReversed ? majorTickLabelViews[0] : majorTickLabelViews[majorTickLabelViewCount - 1];
                    var verticalRightWidthLabelSize = s._measureLabelSize(render, avilableSize, verticalDeependencyLabel);
                    var verticalDeependencyWidth = 0.0;
                    if (angle == 0)
                    {
                        verticalDeependencyWidth = verticalRightWidthLabelSize.width / 24;
                    }
                    else if (angle < 17 && angle > -17)
                    {
                        verticalDeependencyWidth = verticalRightWidthLabelSize.height / 24;
                    }
                    else
                    {
                        // For the end label the sine and cosine terms are swapped relative to the
                        // start label.
                        verticalDeependencyWidth = angle > 0 == isLiner ? Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * verticalRightWidthLabelSize.width : Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * verticalRightWidthLabelSize.height;
                    }


                    // Subtracts the distance from the tick to the record's right edge: overhang 24
                    // with right 500 and tick at 490 leaves 14.
                    var rthicalDeependencyWidthIndentWidth = s._scaleModel._value(verticalDeependencyLabel.tick);
                    if (rthicalDeependencyWidthIndentWidth != null)
                    {
                        verticalDeependencyWidth -= (paddingOfOuterAxis.right - (double)rthicalDeependencyWidthIndentWidth);
                    }
                    right = Math.MAX(right, verticalDeependencyWidth);
                });

                // Side overhang is merged with Math.MAX, so configured or earlier padding is kept
                // when larger.
                paddingOption._left = Math.MAX(left, paddingOption._left);
                paddingOption._right = Math.MAX(right, paddingOption._right);
            }
        }

        /// <summary>
        /// Counterpart of _updateVerticalAxisPaddingOption for the vertical axes: the first pass
        /// adds label strips to left (inside) or right (outside); the second, skipped when
        /// isReverseAxis is true, measures vertical overhang of the start label against bottom and
        /// the end label against top.
        /// </summary>
        void _updateHorizontalAxisPaddingOption(IRender render, List<ILineAxisView> verticalAxises, ILineAxisView mainAxis, IRectangle paddingOfOuterAxis, IRectangle rectangle, IRectangle availableRect, _Padding paddingOption, bool isReverseAxis)
        {
            var left = 0.0;
            var right = 0.0;
            // Width comes from rectangle and height from availableRect, as positioned by the
            // caller.
            var availableSize = DrawingFactory.buildSize(rectangle.width, availableRect.height);
            verticalAxises.ForEach((s =>
            {
                var labelPosition = s.getLabelPosition();
                var viewPosition = s.getViewPosition();

                var hasOtherSide = s._hasOtherSide();
                var size = _getHorizontalAxisComputedSize(s, availableSize, render);
                var labelSize = size.get(1);

                var beyondWidth = 0.0;
                var beyondLabelWidth = 0.0;

                if (!hasOtherSide && viewPosition != Position.outside)
                {
                    if (labelPosition == Position.inside)
                    {
                        beyondWidth = Math.MAX(labelSize, beyondWidth);
                    }
                    else if (labelPosition == Position.outside)
                    {
                        beyondLabelWidth = Math.MAX(labelSize, beyondLabelWidth);
                    }
                }
                left += beyondWidth;
                right += beyondLabelWidth;
            }));
            paddingOption._left = Math.MAX(left, paddingOption._left);
            paddingOption._right = Math.MAX(right, paddingOption._right);

            if (!isReverseAxis)
            {
                var top = 0.0;
                var bottom = 0.0;
                verticalAxises.ForEach((s =>
                {
                    var majorTickLabelViews = s._majorTickLabelViews();
                    if (majorTickLabelViews.Count == 0)
                    {
                        return;
                    }

                    if (s.getLabelPosition() == Position.outside || s.getViewPosition() == Position.outside)
                    {
                        return;
                    }

                    // A null angle counts as 0.
                    var angle = _Utility._toNonNullNumber(s._getCorrectAngle(), 0);
                    var majorTickLabelViewCount = majorTickLabelViews.Count;
                    var isReversed = s._scaleModel._getReversed();
                    var isLiner = _isAyisMainSideStart(s);
                    var computedHeight = _getVerticalAxisComputedSize(s, availableSize, render);
                    // The measuring box is as wide as the axis main size plus its label size.
                    var avilableSize = DrawingFactory.buildSize(computedHeight.get(0) + computedHeight.get(1), availableSize.height);

                    var mainAxisDeependencyLabel = isReversed ? majorTickLabelViews[majorTickLabelViewCount - 1] : majorTickLabelViews[0];
                    var mainAxisDeependencyLabelSize = s._measureLabelSize(render, avilableSize, mainAxisDeependencyLabel);
                    var mainAxisDeependencyHeight = 0.0;

                    // For the start label, angle 0 uses height/24, angles strictly between -17 and
                    // 17 use width/24, and larger angles use cos(|angle|)·height when the angle
                    // sign matches the _isAyisMainSideStart result, else sin(|angle|)·width.
                    if (angle == 0)
                    {
                        mainAxisDeependencyHeight = mainAxisDeependencyLabelSize.height / 24;
                    }
                    else if (angle < 17 && angle > -17)
                    {
                        mainAxisDeependencyHeight = mainAxisDeependencyLabelSize.width / 24;
                    }
                    else
                    {
                        mainAxisDeependencyHeight = angle > 0 == isLiner ? Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * mainAxisDeependencyLabelSize.height : Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * mainAxisDeependencyLabelSize.width;
                    }

                    // Subtracts the distance from the tick to the record's bottom: overhang 30
                    // with bottom 400 and tick at 390 leaves 20.
                    var mainAxisDeependencyHeightIndentWidth = s._scaleModel._value(mainAxisDeependencyLabel.tick);
                    if (mainAxisDeependencyHeightIndentWidth != null)
                    {
                        mainAxisDeependencyHeight -= (paddingOfOuterAxis.bottom - (double)mainAxisDeependencyHeightIndentWidth);
                    }

                    bottom = Math.MAX(mainAxisDeependencyHeight, bottom);


                    var verticalDeependencyLabel = isReversed ? majorTickLabelViews[0] : majorTickLabelViews[majorTickLabelViewCount - 1];
                    var verticalDeependencyLabelSize = s._measureLabelSize(render, avilableSize, verticalDeependencyLabel);
                    var verticalDeependencyHeight = 0.0;
                    // For the end label the 0 and small-angle cases use width and height the other
                    // way round from the start label, and the trig terms are swapped too.
                    if (angle == 0)
                    {
                        verticalDeependencyHeight = verticalDeependencyLabelSize.width / 24;
                    }
                    else if (angle < 17 && angle > -17)
                    {
                        verticalDeependencyHeight = verticalDeependencyLabelSize.height / 24;
                    }
                    else
                    {
                        verticalDeependencyHeight = angle > 0 == isLiner ? Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * verticalDeependencyLabelSize.width : Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * verticalDeependencyLabelSize.height;
                    }

                    // Subtracts the distance from the record's top to the tick.
                    var verticalDeependencyHeightIndentWidth = s._scaleModel._value(verticalDeependencyLabel.tick);
                    if (verticalDeependencyHeightIndentWidth != null)
                    {
                        verticalDeependencyHeight -= ((double)verticalDeependencyHeightIndentWidth - paddingOfOuterAxis.top);
                    }
                    top = Math.MAX(verticalDeependencyHeight, top);
                }));

                paddingOption._top = Math.MAX(top, paddingOption._top);
                paddingOption._bottom = Math.MAX(bottom, paddingOption._bottom);
            }
        }

        /// <summary>
        /// Places one axis in a strip above or below the plot; _layoutCoordinateSystem calls it for
        /// each horizontal axis. The strip height comes from _getVerticalAxisComputedSize, and an
        /// other-side strip is built only when the axis has an other side.
        /// </summary>
        void _layoutVerticalAxisEachAxisViewLayout(IRender render, IRenderContext context, ILineAxisView axisView, IRectangle mainRect, IRectangle rect, IRectangle availableRect, ILineAxisView mainVerticalAxis)
        {
            var availableSize = DrawingFactory.buildSize(availableRect.width, mainRect.height);

            var viewPosition = axisView.getViewPosition();
            var labelPosition = axisView.getLabelPosition();

            var size = this._getVerticalAxisComputedSize(axisView, availableSize, render);
            var upHeight = size.get(0);
            var downHeight = size.get(1);
            var originValue = axisView._getAcutalOrigin();

            var hasOtherSide = axisView._hasOtherSide();

            // The origin is converted to a pixel only when the axis has an origin and a main axis
            // is given; otherwise the plot edges are used.
            var originPositionValue = default(double?);
            if (!(originValue == null || mainVerticalAxis == null))
            {
                originPositionValue = mainVerticalAxis._scaleModel._value(originValue);
            }

            var rectangle = DrawingFactory.buildRectangle(availableRect.left, 0, availableRect.width, upHeight);
            var otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(availableRect.left, 0, availableRect.width, downHeight) : null;

            // With an origin pixel, an inside view sits just above it (origin minus strip height)
            // and an outside view starts at it. A view position that is neither keeps top at 0.
            if (originPositionValue != null)
            {
                if (viewPosition == Position.inside)
                {
                    rectangle.top = (double)originPositionValue - upHeight;
                }

                else if (viewPosition == Position.outside)
                {
                    rectangle.top = (double)originPositionValue;
                }
            }
            else
            {
                // Without an origin, inside places the strip directly above rect and outside
                // directly below its bottom.
                if (viewPosition == Position.inside)
                {
                    rectangle.top = (rect.top - upHeight);
                }
                else if (viewPosition == Position.outside)
                {
                    rectangle.top = rect.bottom;
                }
            }

            // The other-side strip follows the label position: inside above rect, outside below
            // it.
            if (otherSideRect != null)
            {
                if (labelPosition == Position.inside)
                {
                    otherSideRect.top = rect.top - downHeight;
                }
                else if (labelPosition == Position.outside)
                {
                    otherSideRect.top = rect.bottom;
                }
            }


            // The content rectangle and other-side rectangle are set on the shared context only
            // for the _layout call and cleared afterwards, so the next axis laid out with this
            // context does not see them.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(availableRect.left, availableRect.top, availableRect.width, rect.height);

            if (hasOtherSide)
            {
                context._otherSideRect = otherSideRect;
                axisView._layout(render, rectangle, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, rectangle, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        /// <summary>
        /// Mirror of _layoutVerticalAxisEachAxisViewLayout for one vertical axis: it positions the
        /// strip left or right of the plot, anchored at the origin pixel when one is available, and
        /// reuses the shared context the same way.
        /// </summary>
        void _layoutHorizontalAxisEachAxisViewLayout(IRender render, IRenderContext context, ILineAxisView axisView, IRectangle mainRect, IRectangle rect, IRectangle availableRect, ILineAxisView mainVerticalAxis)
        {
            var availableSize = DrawingFactory.buildSize(mainRect.width, availableRect.height);

            var viewPosition = axisView.getViewPosition();
            var labelPosition = axisView.getLabelPosition();

            var size = this._getHorizontalAxisComputedSize(axisView, availableSize, render);
            var leftWitdh = size.get(0);
            var rightWitdh = size.get(1);
            var originValue = axisView._getAcutalOrigin();

            var hasOtherSide = axisView._hasOtherSide();

            var originPositionValue = default(double?);
            if (!(originValue == null || mainVerticalAxis == null))
            {
                originPositionValue = mainVerticalAxis._scaleModel._value(originValue);
            }

            var rectangle = DrawingFactory.buildRectangle(0, availableRect.top, availableRect.height, leftWitdh);
            var otherSideRect = hasOtherSide ? DrawingFactory.buildRectangle(0, availableRect.top, availableRect.height, rightWitdh) : null;

            if (originPositionValue != null)
            {
                if (viewPosition == Position.inside)
                {
                    // Inside views end at the origin (origin minus strip width); outside views
                    // start at it.
                    rectangle.left = (double)originPositionValue - leftWitdh;
                }

                else if (viewPosition == Position.outside)
                {
                    rectangle.left = (double)originPositionValue;
                }
            }
            else
            {
                // Without an origin, inside sits left of rect and outside starts at its right
                // edge.
                if (viewPosition == Position.inside)
                {
                    rectangle.left = (rect.left - leftWitdh);
                }
                else if (viewPosition == Position.outside)
                {
                    rectangle.left = rect.right;
                }
            }

            // The other-side strip goes left of rect for inside labels and at its right edge for
            // outside labels.
            if (otherSideRect != null)
            {
                if (labelPosition == Position.inside)
                {
                    otherSideRect.left = rect.left - rightWitdh;
                }
                else if (labelPosition == Position.outside)
                {
                    otherSideRect.left = rect.right;
                }
            }


            // Set around the _layout call and cleared after it, as for horizontal axes.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(availableRect.left, availableRect.top, rect.width, availableRect.height);

            if (otherSideRect != null)
            {
                context._otherSideRect = otherSideRect;
                axisView._layout(render, rectangle, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, rectangle, context);
            }
            context._lineCartesianCoordinateSystemContent = null;
        }

        //页边距 绘图区域大小 padding
        public ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView coordinateSystemView)
        {
            // Only Cartesian views are laid out; any other view gives a null result.
            if (!(coordinateSystemView is ICartesianCoordinateSystemView))
            {
                return null;
            }

            var view = (ICartesianCoordinateSystemView)coordinateSystemView;
            var horizontalAxises = view._getHorizontalAxisViews().asArray<ILineAxisView>();
            var verticalAxises = view._getVerticalAxisViews().asArray<ILineAxisView>();
            // paddingOption is the configured padding in pixels; axisPaddingOption starts at zero
            // and collects the label-driven padding.
            var paddingOption = _getPaddingOfPaddingOption(rectangle, this.option.padding);
            var axisPaddingOption = new _Padding(0, 0, 0, 0);
            // Clones keep the caller's rectangle intact: availableRect shrinks toward the plot
            // area and paddingOfOuterAxis receives the record extents.
            var paddingOfOuterAxis = rectangle.clone();
            var availableRect = rectangle.clone();

            // The first shrink applies configured padding and sets every scale range, which the
            // label-overhang code relies on for tick pixel positions.
            this._updateRect(
                view,
                availableRect,
                paddingOfOuterAxis,
                paddingOption
            );

            // With only horizontal axes, the first axis decides the isReverseAxis flag; true skips
            // the overhang pass. Arguments land positionally: rectangle as paddingOfOuterAxis,
            // availableRect as rectangle and paddingOfOuterAxis as availableRect.
            if (verticalAxises.Count == 0 && horizontalAxises.Count != 0)
            {
                if (this._isAyisMainSideStart(horizontalAxises.get(0)))
                {
                    this._updateVerticalAxisPaddingOption(render, horizontalAxises, null, rectangle, availableRect, paddingOfOuterAxis, axisPaddingOption, true);
                }
                else
                {
                    this._updateVerticalAxisPaddingOption(render, horizontalAxises, null, rectangle, availableRect, paddingOfOuterAxis, axisPaddingOption, false);
                }

                // The second shrink is cumulative, applied on top of the configured padding
                // already taken out of availableRect.
                this._updateRect(
                    view,
                    availableRect,
                    paddingOfOuterAxis,
                    axisPaddingOption
                );
            }
            else if (verticalAxises.Count > 0)
            {
                // With only vertical axes, true is passed, so only the label strip pass runs.
                if (horizontalAxises.Count == 0)
                {
                    this._updateHorizontalAxisPaddingOption(render, verticalAxises, null, rectangle, availableRect, paddingOfOuterAxis, axisPaddingOption, true);
                    this._updateRect(
                        view,
                        availableRect,
                        paddingOfOuterAxis,
                        axisPaddingOption
                    );
                }
                else
                {
                    // t is a copy run through _updateRect with the still-empty axis padding; this
                    // refreshes record and the scale ranges while availableRect waits for the
                    // final shrink.
                    var t = availableRect.clone();
                    this._updateRect(
                        view,
                        t,
                        paddingOfOuterAxis,
                        axisPaddingOption
                    );
                    // Vertical axes add left and right strips first; horizontal axes then add top,
                    // bottom and, depending on the first horizontal axis, side overhang, with t
                    // passed in place of availableRect.
                    this._updateHorizontalAxisPaddingOption(render, verticalAxises, horizontalAxises.get(0), rectangle, availableRect, paddingOfOuterAxis, axisPaddingOption, true);
                    if (this._isAyisMainSideStart(horizontalAxises.get(0)))
                    {
                        this._updateVerticalAxisPaddingOption(render, horizontalAxises, verticalAxises.get(0), rectangle, t, paddingOfOuterAxis, axisPaddingOption, true);
                    }
                    else
                    {
                        this._updateVerticalAxisPaddingOption(render, horizontalAxises, verticalAxises.get(0), rectangle, t, paddingOfOuterAxis, axisPaddingOption, false);
                    }

                    // Final shrink by the accumulated axis padding; scale ranges are set again
                    // from the resulting record.
                    this._updateRect(
                        view,
                        availableRect,
                        paddingOfOuterAxis,
                        axisPaddingOption
                    );
                }
            }

            // Axes are laid out only after all shrinking, with the outer rectangle as mainRect,
            // the plot rectangle as rect and the record rectangle as availableRect; the first
            // horizontal axis supplies origin pixels for vertical axes.
            verticalAxises.ForEach((s) =>
                {
                    this._layoutHorizontalAxisEachAxisViewLayout(render, context, s, rectangle, availableRect, paddingOfOuterAxis, horizontalAxises.get(0));
                });

            // Horizontal axes use the first vertical axis to turn their origin into a pixel.
            horizontalAxises.ForEach((s) =>
            {
                this._layoutVerticalAxisEachAxisViewLayout(render, context, s, rectangle, availableRect, paddingOfOuterAxis, verticalAxises.get(0));
            });

            // The result pairs the record rectangle with the final plot rectangle.
            return new _CoordinateSystemLayoutResult(
                paddingOfOuterAxis,
                availableRect
            );
        }
    }
}
