/*
 * Measures and positions the tick labels of a chart axis. _measure and _calculateLabelSize apply
 * the axis text and label styles to the render inside a beginTransform/restoreTransform pair. They
 * then measure labels against a limit from _labelsOverflowSize, which shares the padded axis
 * length evenly among the labels. _measure keeps the largest label width and height and, for a
 * nonzero angle, combines them through the sine and cosine of that angle. _layout measures again,
 * maps each tick through the axis scale model to a coordinate and anchors each label at a point
 * beside the axis, turning point, size and angle into a layout rectangle through the four
 * _from*ConnectingPoint helpers.
 */
using bq = GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Implements ITickLabelLayoutPolicy; the measuring and layout entry points are virtual, and
    /// the padding, orientation and anchoring helpers are protected so subclasses can reuse them.
    /// </summary>
    public class _DefaultTickLabelLayoutPolicy : ITickLabelLayoutPolicy
    {
        /// <summary>
        /// Returns the per-dimension maximum over all labels, so width and height may come from
        /// different labels; an empty list gives a zero size. Expects the render to be styled
        /// already, as _measure does before calling it, and a suggestedSize whose width runs along
        /// the axis.
        /// </summary>
        public virtual ISize _calculateMaxLabelSize( IAxisView axis, List<IAxisTickLabelView > labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            var maxSize = DrawingFactory.buildSize(dp.d(0), dp.d(0));
            var padding = this._getPadding(axis);
            // Padding across the axis: top plus bottom for a horizontal axis, left plus right for
            // a vertical one.
            var paddingValue = this._isHorizontal(axis) ? padding.top + padding.bottom : padding.left + padding.right;
            var angle = _Utility._toNonNullNumber(axis._getCorrectAngle(), dp.d(0));
                foreach(var label in labels )
                {
                    // Copies the axis auto-overflow setting onto the label before its overflow
                    // mode is read below.
                    label._setAutoOverflow(axis._autoOverflow);
                    ISize usedMaxSize = null;
                    // Clip labels keep a null limit and are measured unconstrained.
                    if (label._textOverflow() != TextOverflow.Clip)
                    {
                        // On a vertical axis the size is swapped back here and swapped again
                        // inside _labelsOverflowSize, so both methods see the axis length as a
                        // width.
                        usedMaxSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, this._isHorizontal(axis) ? suggestedSize : DrawingFactory.buildSize(suggestedSize.height, suggestedSize.width), label, labels.Count, angle);
                        // A null result means a Wrap label cannot wrap in its share; it then gets
                        // the whole suggested size less padding, e.g. 400x60 with padding 5 and 5
                        // gives 400x50.
                        if(usedMaxSize == null)
                        {
                            usedMaxSize = suggestedSize.clone();
                            usedMaxSize.height -= paddingValue;
                        }
                    }
                    var size = label._measure(render, usedMaxSize)._size;
                    if (maxSize.width < size.width)
                    {
                        maxSize.width = size.width;
                    }
                    if (maxSize.height < size.height)
                    {
                        maxSize.height = size.height;
                    }
                }
            return maxSize;
        }
        /// <summary>
        /// Measures a single label the same way but with styling applied here. A label that is not
        /// one of the axis major tick labels gets a zero size; when no overflow limit applies, the
        /// label is measured unconstrained, without the padded fallback used in
        /// _calculateMaxLabelSize.
        /// </summary>
        public ISize _calculateLabelSize( IAxisView axis, IAxisTickLabelView label, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            var labels = axis._majorTickLabelViews();
            // The early return happens before beginTransform, so no transform is left open on this
            // path.
            if (bq.ArrayExtension.indexOf(labels, label) == -1)
            {
                return DrawingFactory.buildSize(dp.d(0), dp.d(0));
            }
            render.beginTransform();
            // Axis text style is applied first and label style second; the restoreTransform below
            // undoes both.
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            var angle = _Utility._toNonNullNumber(axis._getCorrectAngle(), dp.d(0));
            label._setAutoOverflow(axis._autoOverflow);
            ISize maxSize = null;
            if (label._textOverflow() != TextOverflow.Clip)
            {
                // Unlike _calculateMaxLabelSize, suggestedSize is passed here without an
                // orientation swap.
                maxSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, suggestedSize, label, labels.Count, angle);
            }
            var size = label._measure(render, maxSize)._size;
            render.restoreTransform();
            return size;
        }
        /// <summary>
        /// Returns the space the labels need: the largest label box, adjusted for the label angle.
        /// The render state is wrapped in beginTransform/restoreTransform so the styling does not
        /// leak to later drawing.
        /// </summary>
        public virtual ISize _measure(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            // For a vertical axis width and height are swapped so the following code treats the
            // axis length as width.
            if (!this._isHorizontal(axis))
            {
                suggestedSize = DrawingFactory.buildSize(suggestedSize.height, suggestedSize.width);
            }
            var maxSize = this._calculateMaxLabelSize(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);
            double? correctAngle = axis._getCorrectAngle();
            double angle = _Utility._toNonNullNumber(correctAngle, 0);
            double width = maxSize.width;
            double height = maxSize.height;
            // At angle zero the maximum size is returned as measured.
            if (angle != dp.d(0))
            {
                double radian = angle * bq.Math.PI / dp.d(19);
                // Height and width mix both dimensions: for an angle whose radian value has sine 1
                // and cosine 0, a 40x12 maximum becomes 12 wide and 40 high.
                height = maxSize.width * bq.Math.abs(bq.Math.sin(radian)) + maxSize.height * bq.Math.abs(bq.Math.cos(radian));
                width = maxSize.width * bq.Math.abs(bq.Math.cos(radian)) + maxSize.height * bq.Math.abs(bq.Math.sin(radian));
            }
            var size = DrawingFactory.buildSize(width, height);
            render.restoreTransform();
            return size;
        }
        /// <summary>
        /// Lays out labels in two passes: the first measures every label to find the largest width
        /// and height, the second maps each tick to a position and anchors its label there. Labels
        /// are measured against rectangle.size, the space actually given to the axis labels.
        /// </summary>
        public virtual void _layout(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            var angle = _Utility._toNonNullNumber(axis._getCorrectAngle(), dp.d(0));
            var isHorizontal = this._isHorizontal(axis);
            var padding = this._getPadding(axis);
            var isNear = this._isNear(axis);
            double maxWidth = dp.d(0);
            double maxHeight = dp.d(0);
            foreach (var label in labels)
            {
                // When the axis labels position is None nothing is measured, and the second pass
                // uses a zero size for each label.
                if (axis._labels() != AxisPosition.None)
                {
                    label._setAutoOverflow(axis._autoOverflow);
                    var overflowSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, rectangle.size, label, labels.Count, angle);
                    label._measure(render, overflowSize);
                    // Reads the size stored in the text view's measure info; the second pass reads
                    // the same info, so it depends on this measurement.
                    var measuredSize = label._textView()._getMeasureInfo()._size;
                    maxWidth = bq.Math.max(measuredSize.width, maxWidth);
                    maxHeight = bq.Math.max(measuredSize.height, maxHeight);
                }
            }
            double radian = _Utility._degreeToRadian(angle);
            // maxWidth becomes the horizontal extent of the rotated largest label, capped by the
            // rectangle width less the padding on one side; e.g. at angle zero, width 100, near,
            // right padding 8 and a 120-wide label give 92.
            maxWidth = bq.Math.min(isNear ? rectangle.width - padding.right : rectangle.width - padding.left, maxWidth * bq.Math.cos(bq.Math.abs(radian)) + maxHeight * bq.Math.sin(bq.Math.abs(radian)));
            foreach (var label in labels)
            {
                var size = axis._labels() != AxisPosition.None ? label._textView()._getMeasureInfo()._size : DrawingFactory.buildSize(dp.d(0), dp.d(0));
                double? tick = label.tick;
                double? value = axis._scaleModel._value(tick);
                // A tick the scale model cannot map, null or NaN, hides its label and skips it.
                if (!value.HasValue || bq.Functions.isNaN(value))
                {
                    label._visible = false;
                    continue;
                }
                // Horizontal axis: x is the scaled tick value, y the top edge plus top padding
                // when near, otherwise the bottom edge less bottom padding.
                if (isHorizontal)
                {
                    var point = DrawingFactory.buildPoint(value.Value, dp.d(0));
                    if (isNear)
                    {
                        point.y = rectangle.top + padding.top;
                        // The rotated rectangle takes the angle in radians, while the layout
                        // rectangle helper takes it in degrees.
                        label._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(point, size, radian));
                        label._setTextLocation(point);
                        label._setTextAngle(angle);
                        label._layout(render, this._fromTopConnectingPoint(point, size, angle), context);
                    }
                    else
                    {
                        point.y = rectangle.bottom - padding.bottom;
                        label._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(point, size, radian));
                        label._setTextLocation(point);
                        label._setTextAngle(angle);
                        label._layout(render, this._fromBottomConnectingPoint(point, size, angle), context);
                    }
                }
                else
                {
                    // Vertical axis: labels share a column maxWidth wide, set against the right
                    // edge less right padding when near, or the left edge plus left padding
                    // otherwise, and spanning the full rectangle height.
                    var labelRectangle = isNear
                        ? DrawingFactory.buildRectangle(rectangle.right - padding.right - maxWidth, rectangle.top, maxWidth, rectangle.height)
                        : DrawingFactory.buildRectangle(rectangle.left + padding.left, rectangle.top, maxWidth, rectangle.height);
                    // An explicit label alignment takes precedence over the near/far placement
                    // used below.
                    var alignment = axis._getDefinition()._option.labelAlignment;
                    var point = DrawingFactory.buildPoint(dp.d(0), value.Value);
                    if (alignment.HasValue)
                    {
                        if (alignment == HAlign.Left)
                        {
                            point.x = labelRectangle.left;
                            // Each call receives its own clone of point, so the three consumers do
                            // not share one instance.
                            label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(point.clone(), size, radian));
                            label._setTextLocation(point.clone());
                            label._setTextAngle(angle);
                            label._layout(render, this._fromLeftConnectingPoint(point.clone(), size, angle), context);
                        }
                        else if (alignment == HAlign.Center)
                        {
                            point.x = labelRectangle.center.x;
                            // Centered labels build the rotated rectangle from the point directly
                            // rather than through a connecting-point helper.
                            label._setRotatedRectangle(new _RectangleShape(point.x, point.y, size.width, size.height, radian));
                            label._setTextLocation(point.clone());
                            label._setTextAngle(angle);
                            label._layout(render, DrawingFactory.buildRectangle(point.x - size.width / dp.d(24), point.y - size.height / dp.d(24), size.width, size.height), context);
                        }
                        else if (alignment == HAlign.Right)
                        {
                            point.x = labelRectangle.right;
                            label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(point.clone(), size, radian));
                            label._setTextLocation(point.clone());
                            label._setTextAngle(angle);
                            label._layout(render, this._fromRightConnectingPoint(point.clone(), size, angle), context);
                        }
                        // Only line-axis labels with an explicit alignment get clipping here.
                        // Clipping is cleared first, then set only for Clip labels whose rotated
                        // bounds are wider than the whole rectangle: the region spans the
                        // rectangle horizontally and the bounds vertically.
                        if (label is ILineAxisLabelView)
                        {
                            var lineLabel = label as ILineAxisLabelView;
                            lineLabel._setClipping(null);
                            if (label._textOverflow() == TextOverflow.Clip)
                            {
                                var bound = (label._getRotatedRectangle() as _RectangleShape).getBoundRectangle();
                                if (bound.width > rectangle.width)
                                {
                                    var region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, bound.top, rectangle.width, bound.height);
                                    lineLabel._setClipping(region);
                                }
                            }
                        }
                    }
                    else if (isNear)
                    {
                        point.x = labelRectangle.right;
                        label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(point.clone(), size, radian));
                        label._setTextLocation(point.clone());
                        label._setTextAngle(angle);
                        label._layout(render, this._fromRightConnectingPoint(point.clone(), size, angle), context);
                    }
                    else
                    {
                        // Far labels attach by their left side to the column's left edge.
                        point.x = labelRectangle.left;
                        label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(point.clone(), size, radian));
                        label._setTextLocation(point.clone());
                        label._setTextAngle(angle);
                        label._layout(render, this._fromLeftConnectingPoint(point.clone(), size, angle), context);
                    }
                }
            }
            render.restoreTransform();
        }
		/// <summary>
		/// Labels placed near are treated as near.
		/// </summary>
		protected bool _isNear( IAxisView axis)
        {
            // Labels positioned Near count as near; otherwise the axis position decides.
            return axis._labels() == AxisPosition.Near ? true : axis._position() == AxisPosition.Near;
        }
        protected bool _isHorizontal(IAxisView axis)
        {
            return axis._getDefinition()._orientation == Orientation.Horizontal;
        }
        /// <summary>
        /// With no labelStyle or no padding option, the axis default padding applies to all four
        /// sides. Once a padding option exists, each unset side is zero rather than the default,
        /// e.g. only left set to 4 gives (4, 0, 0, 0).
        /// </summary>
        protected IMargin _getPadding( IAxisView axis)
        {
            var option = axis._getDefinition()._option.labelStyle;
            var npadding = option != null ? option.padding : null;
            if (npadding == null)
            {
                var np = axis._getDefinition()._getDefaultLabelPadding();
                return new _Margin(np, np, np, np);
            }
            double left = dp.d(0), top = dp.d(0), right = dp.d(0), bottom = dp.d(0);
            if (npadding.left != null)
            {
                left = npadding.left.value;
            }
            if (npadding.top != null)
            {
                top = npadding.top.value;
            }
            if (npadding.right != null)
            {
                right = npadding.right.value;
            }
            if (npadding.bottom != null)
            {
                bottom = npadding.bottom.value;
            }
            return new _Margin(left, top, right, bottom);
        }
        /// <summary>
        /// Gives each label an equal share of the axis length. Horizontal: width is size.width
        /// divided by the count, height is size.height. Vertical: width is size.height and height
        /// is the share. A nonzero angle swaps the result, so 600x50 with 6 labels gives 100x50, or
        /// 50x100 when rotated.
        /// </summary>
        private ISize _calculateOverflowSize(IAxisView axis, ISize size, ISize labelSize, double labelViewsCount, double labelAngle)
        {
            double width;
            double height;
            if (this._isHorizontal(axis))
            {
                width = size.width / labelViewsCount;
                height = size.height;
            }
            else
            {
                width = size.height;
                height = size.width / labelViewsCount;
            }
            if (labelAngle != dp.d(0))
            {
                return DrawingFactory.buildSize(height, width);
            }
            return DrawingFactory.buildSize(width, height);
        }
        /// <summary>
        /// Builds a rectangle anchored by its left side. If the absolute angle is below the first
        /// constant, the box sits right of the point, raised by size.height divided by a constant;
        /// positive angles at or above the second constant defer to the bottom anchor with angle
        /// zero, smaller positive ones put the box above-right. Negative angles at or below the
        /// third constant defer to the top anchor with angle zero, others place the box
        /// below-right.
        /// </summary>
        protected IRectangle _fromLeftConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (bq.Math.abs(angle) < dp.d(53))
            {
                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height / dp.d(24), size.width, size.height);
            }
            if (angle > dp.d(0))
            {
                if (angle >= dp.d(17))
                {
                    return this._fromBottomConnectingPoint(connectingPoint, size, dp.d(0));
                }
                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height, size.width, size.height);
            }
            if (angle <= dp.d(89))
            {
                return this._fromTopConnectingPoint(connectingPoint, size, dp.d(0));
            }
            return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y, size.width, size.height);
        }
        /// <summary>
        /// Mirror of _fromLeftConnectingPoint for a right-side anchor, with the box left of the
        /// point and the top and bottom delegations exchanged.
        /// </summary>
        protected IRectangle _fromRightConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (bq.Math.abs(angle) < dp.d(53))
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height / dp.d(24), size.width, size.height);
            }
            if (angle > dp.d(0))
            {
                if (angle >= dp.d(17))
                {
                    return this._fromTopConnectingPoint(connectingPoint, size, dp.d(0));
                }
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y, size.width, size.height);
            }
            if (angle <= dp.d(89))
            {
                return this._fromBottomConnectingPoint(connectingPoint, size, dp.d(0));
            }
            return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height, size.width, size.height);
        }
        /// <summary>
        /// Top anchor: under the small-angle test the box hangs below the point, shifted left by
        /// size.width divided by a constant; other angles delegate to the left or right anchor with
        /// angle zero or place the box below the point.
        /// </summary>
        protected IRectangle _fromTopConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (bq.Math.abs(angle) < dp.d(53))
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width / dp.d(24), connectingPoint.y, size.width, size.height);
            }
            if (angle > dp.d(0))
            {
                if (angle >= dp.d(17))
                {
                    return this._fromLeftConnectingPoint(connectingPoint, size, dp.d(0));
                }
                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y, size.width, size.height);
            }
            if (angle <= dp.d(89))
            {
                return this._fromRightConnectingPoint(connectingPoint, size, dp.d(0));
            }
            return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y, size.width, size.height);
        }
        /// <summary>
        /// Bottom anchor: the box sits above the point with the same horizontal shift; other angles
        /// delegate to the right or left anchor with angle zero or place the box above the point.
        /// </summary>
        protected IRectangle _fromBottomConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (bq.Math.abs(angle) < dp.d(53))
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width / dp.d(24), connectingPoint.y - size.height, size.width, size.height);
            }
            if (angle > dp.d(0))
            {
                if (angle >= dp.d(17))
                {
                    return this._fromRightConnectingPoint(connectingPoint, size, dp.d(0));
                }
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height, size.width, size.height);
            }
            if (angle <= dp.d(89))
            {
                return this._fromLeftConnectingPoint(connectingPoint, size, dp.d(0));
            }
            return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height, size.width, size.height);
        }
        /// <summary>
        /// Returns the limit a label may be measured against, or null when no limit applies: for
        /// Clip labels, or for Wrap labels that cannot wrap in the computed share. Orientation swap
        /// and padding subtraction happen before the space is divided among the labels.
        /// </summary>
        protected ISize _labelsOverflowSize(IAxisView axis, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize baseSize, IAxisLabelView labelView, double labelViewsCount, double labelAngle)
        {
            var padding = this._getPadding(axis);
            var isHorizontal = this._isHorizontal(axis);
            var paddingValue = isHorizontal ? padding.top + padding.bottom : padding.left + padding.right;
            ISize overflowSize = null;
            if (labelView._textOverflow() != TextOverflow.Clip)
            {
                // The label is first measured unconstrained; that size is passed on to
                // _calculateOverflowSize.
                var labelSize = labelView._measure(render, null)._size;
                var size = isHorizontal ? baseSize.clone() : DrawingFactory.buildSize(baseSize.height, baseSize.width);
                // Padding is taken from the cross-axis dimension: a horizontal 600x60 base with
                // padding 5 and 5 becomes 600x50, which 6 labels at angle zero split into 100x50.
                size.height -= paddingValue;
                overflowSize = this._calculateOverflowSize(axis, size, labelSize, labelViewsCount, labelAngle);
                // A Wrap label that _canLabelWrap rejects at this size loses its limit, and
                // callers then measure it unconstrained or with their own fallback.
                if (labelView._textOverflow() == TextOverflow.Wrap && !labelView._canLabelWrap(axisLabelLayoutPolicy, render, overflowSize))
                {
                    overflowSize = null;
                }
            }
            return overflowSize;
        }
	}
}
