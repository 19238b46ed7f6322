/*
 * Measures and places the tick labels of one chart axis. `_measure` applies the axis text and
 * label styles to the renderer. It then orients the suggested size so the along-axis length sits
 * in `width`, takes the largest label size from `_calculateMaxLabelSize`, and grows it to the
 * bounding box of the rotated text. `_layout` measures every label again and turns each tick into
 * a pixel position through the axis scale. From that position it builds a connecting point on the
 * edge of the label band, and the `_from*ConnectingPoint` helpers give each label an axis-aligned
 * layout rectangle beside the rotated one. `_measure`, `_calculateLabelSize` and `_layout` bracket
 * their work in `beginTransform`/`restoreTransform`, so the style changes do not outlast the call.
 * For wrapping labels, `_labelsOverflowSize` asks `_getRotatedLabelSize` for a per-label slot and
 * keeps it only if the label reports it can wrap into it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default `ITickLabelLayoutPolicy`; its size and placement helpers are virtual or protected so
    /// a derived policy can reuse them.
    /// </summary>
    public class _DefaultTickLabelLayoutPolicy : ITickLabelLayoutPolicy
    {
        /// <summary>
        /// Takes the widest width and the tallest height over all labels separately, so the result
        /// can combine two different labels; an empty list yields 0x0. It sets no text styles
        /// itself and expects the caller (`_measure`) to have applied them and oriented
        /// `suggestedSize`.
        /// </summary>
        public virtual ISize _calculateMaxLabelSize(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            ISize labelSize = null;
            // `dis` is the padding across the band's thickness: top+bottom on a horizontal axis,
            // left+right on a vertical one.
            var margin = this._getPadding(axis);
            var dis = (this._isHorizontal(axis) ? margin.top + margin.bottom : margin.left + margin.right);
            double correctAngle;
            { var _tmp = axis._getCorrectAngle(); var _tmp0 = _tmp == null; var _tmp1 = _tmp0 ?  0.0 : _tmp.Value; correctAngle = _tmp1; }

            ISize size = DrawingFactory.buildSize(0, 0);
            labels.ForEach(label =>
            {
                // Reset for each label, so a Clip label is measured with a null size rather than
                // the size left over from the previous label.
                labelSize = null;
                // `_textOverflow` is read right after, so the axis auto-overflow setting is pushed
                // to the label first.
                label._setAutoOverflow(axis._autoOverflow);
                if ((int)label._textOverflow() != (int)TextOverflow.Clip)
                {
                    // For a vertical axis the already-swapped size is swapped back here, because
                    // `_labelsOverflowSize` performs its own swap for vertical axes.
                    labelSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, this._isHorizontal(axis) ? suggestedSize : DrawingFactory.buildSize(suggestedSize.height, suggestedSize.width), label, labels.Count, correctAngle);
                    // Null means the label is not in Wrap mode or cannot wrap into its slot; it
                    // then falls back to the suggested size less the band padding, e.g. height 40
                    // with padding 4+4 gives 32.
                    if (labelSize == null)
                    {
                        labelSize = suggestedSize.clone();
                        labelSize.height = (labelSize.height) - dis;
                    }
                }
                // A null `labelSize` (Clip mode) lets the label measure at its natural size.
                var measureSize = label._measure(render, labelSize)._size;
                if (size.width < measureSize.width)
                {
                    size.width = measureSize.width;
                }
                if (size.height < measureSize.height)
                {
                    size.height = measureSize.height;
                }
            });
            return size;
        }

        /// <summary>
        /// Measures a single label. It returns 0x0 when the label is not one of the axis's major
        /// tick labels. The number of major labels is what divides the available length in the
        /// overflow calculation.
        /// </summary>
        public ISize _calculateLabelSize(IAxisView axis, IAxisTickLabelView label, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            ISize labelSize = null;
            var labelViews = axis._majorTickLabelViews();
            if (ArrayExtension.indexOf(labelViews, label) == -1)
            {
                return DrawingFactory.buildSize(0, 0);
            }
            // Styles are applied inside a transform so the measurement uses the axis fonts without
            // changing the caller's render state.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            double? correctAngle = axis._getCorrectAngle();
            double labelAngle = correctAngle == null ? 0.0 : correctAngle.Value;
            label._setAutoOverflow(axis._autoOverflow);
            if ((int)label._textOverflow() != (int)TextOverflow.Clip)
            {
                // Unlike `_calculateMaxLabelSize`, `suggestedSize` is passed as given, without
                // swapping for vertical axes.
                labelSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, suggestedSize, label, labelViews.Count, labelAngle);
            }
            // Measurement must finish before `restoreTransform`, since it depends on the styles
            // applied above.
            ISize measuredSize = label._measure(render, labelSize)._size;
            render.restoreTransform();

            return measuredSize;
        }

        /// <summary>
        /// Returns the space the whole label band needs, already enlarged for rotation.
        /// </summary>
        public virtual ISize _measure(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize)
        {
            double width = 0;
            double height = 0;
            double labelAngle = 0;
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            // On a vertical axis, width and height are swapped, e.g. 50x300 becomes 300x50, so the
            // along-axis length is always in `width` for the helpers below.
            if (!this._isHorizontal(axis))
            {
                suggestedSize = DrawingFactory.buildSize(suggestedSize.height, suggestedSize.width);
            }
            var contentSize = this._calculateMaxLabelSize(axis, labels, axisLabelLayoutPolicy, render, suggestedSize);
            width = contentSize.width;
            height = contentSize.height;
            var correctAngle = axis._getCorrectAngle();
            if (correctAngle.HasValue)
            {
                labelAngle = correctAngle.Value;
            }
            // The size of the box that holds the rotated text is width·|cos|+height·|sin| by
            // width·|sin|+height·|cos|. For 100x20 at 30 degrees that is 96.6 wide and 67.3 tall.
            if (labelAngle != 0)
            {
                labelAngle = labelAngle * Math.PI / 180;
                height = contentSize.width * Math.abs(Math.sin(labelAngle)) + contentSize.height * Math.abs(Math.cos(labelAngle));
                width = contentSize.width * Math.abs(Math.cos(labelAngle)) + contentSize.height * Math.abs(Math.sin(labelAngle));
            }
            var measureSize = DrawingFactory.buildSize(width, height);
            render.restoreTransform();
            return measureSize;
        }

        /// <summary>
        /// Works in two passes. The first measures every label and tracks the largest size, which
        /// fixes the band length on a vertical axis. The second maps each tick to a pixel and
        /// positions the label.
        /// </summary>
        public virtual void _layout(IAxisView axis, List<IAxisTickLabelView> labels, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.textStyle);
            _OptionUtility._applyTextStyleOption(render, axis._getDefinition()._option.labelStyle);
            var labelAngle = axis._getCorrectAngle();
            double correctAngle = labelAngle == null ? 0.0 : labelAngle.Value;
            var horizontal = this._isHorizontal(axis);
            var margin = this._getPadding(axis);
            var nearToAxisLine = this._isNear(axis);

            // Holds the largest measured width and height; it stays 0x0 when the axis shows no
            // labels.
            ISize maxlabelSize = DrawingFactory.buildSize(0 , 0);
            labels.ForEach(label =>
            {
                // When the axis label position is None, labels are not measured, and the second
                // pass places them with a 0x0 size.
                if (axis._labels() != AxisPosition.None)
                {
                    // NOTE:先调_setAutoOverflow再调用_labelsOverflowSize
                    label._setAutoOverflow(axis._autoOverflow);
                    var overflowSize = this._labelsOverflowSize(axis, axisLabelLayoutPolicy, render, rectangle.size, label, labels.Count, correctAngle);
                    label._measure(render, overflowSize);

                    // The size is read from the text view after `_measure`, so both passes use the
                    // same measured size.
                    var size = label._textView()._getMeasureInfo()._size;
                    maxlabelSize.width = Math.max(size.width, maxlabelSize.width);
                    maxlabelSize.height = Math.max(size.height, maxlabelSize.height);
                }
            });

            // The rotated rectangles take radians, while the `_from*ConnectingPoint` helpers and
            // `_setTextAngle` take degrees.
            var angle = _Utility._degreeToRadian(correctAngle);
            // Band length on a vertical axis: the rotated label's horizontal extent, capped by the
            // rectangle width less the side padding. A 80x20 label at 0 degrees in a 60-wide
            // rectangle with left padding 5 (not near) gives min(55, 80) = 55.
            var axisLabelBlockLength = Math.min(nearToAxisLine ? rectangle.width - margin.right : rectangle.width - margin.left, maxlabelSize.width * Math.cos(Math.abs(angle)) + maxlabelSize.height * Math.sin(Math.abs(angle)));

            labels.ForEach(label =>
            {
                var labelSize = axis._labels() != AxisPosition.None ? label._textView()._getMeasureInfo()._size : DrawingFactory.buildSize(0, 0);
                var tick = label.tick;

                if (horizontal)
                {
                    // A tick that the scale cannot map to a number is hidden and skipped, so it
                    // gets no rectangle or location.
                    var pixelValue = axis._scaleModel._value(tick);
                    if (pixelValue == null || Functions.isNaN(pixelValue))
                    {
                        label._visible = false;
                        return;
                    }

                    var connectPoint = DrawingFactory.buildPoint(pixelValue.Value, 0);
                    // Near labels hang down from the rectangle's top edge plus top padding; far
                    // labels stand up from the bottom edge less bottom padding.
                    if (nearToAxisLine)
                    {
                        connectPoint.y = rectangle.top + margin.top;

                        // The rotated rectangle, the text location and the angle are all set
                        // before `_layout`, so the label has its geometry when it lays out.
                        label._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(connectPoint, labelSize, angle));
                        label._setTextLocation(connectPoint);
                        label._setTextAngle(correctAngle);

                        label._layout(render, this._fromTopConnectingPoint(connectPoint, labelSize, correctAngle), context);
                    }
                    else
                    {
                        connectPoint.y = rectangle.bottom - margin.bottom;

                        label._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(connectPoint, labelSize, angle));
                        label._setTextLocation(connectPoint);
                        label._setTextAngle(correctAngle);

                        label._layout(render, this._fromBottomConnectingPoint(connectPoint, labelSize, correctAngle), context);
                    }
                }
                else
                {
                    var pixelValue = axis._scaleModel._value(tick);
                    if (pixelValue == null || Functions.isNaN(pixelValue))
                    {
                        label._visible = false;
                        return;
                    }

                    // The band sits against the rectangle's right edge (inside right padding) for
                    // near labels, and against the left edge (inside left padding) otherwise.
                    var axisLabelBlock = nearToAxisLine ? DrawingFactory.buildRectangle(rectangle.right - margin.right - axisLabelBlockLength, rectangle.top, axisLabelBlockLength, rectangle.height) :
                            DrawingFactory.buildRectangle(rectangle.left + margin.left, rectangle.top, axisLabelBlockLength, rectangle.height);
                    var labelAlignment = axis._getDefinition()._option.labelAlignment;
                    var connectPoint = DrawingFactory.buildPoint(0, pixelValue.Value);
                    // An explicit `labelAlignment` overrides the near/far choice of edge.
                    if (labelAlignment != null)
                    {
                        if (labelAlignment.Value == HAlign.Left)
                        {
                            connectPoint.x = axisLabelBlock.left;
                            label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(connectPoint.clone(), labelSize, angle));
                            label._setTextLocation(connectPoint.clone());
                            label._setTextAngle(correctAngle);
                            label._layout(render, this._fromLeftConnectingPoint(connectPoint.clone(), labelSize, correctAngle), context);
                        }
                        else if (labelAlignment.Value == HAlign.Center)
                        {
                            // A centred label is centred on the connect point: the layout
                            // rectangle starts half its width left and half its height up.
                            connectPoint.x = axisLabelBlock.center.x;
                            label._setRotatedRectangle(new _RectangleShape(connectPoint.x, connectPoint.y, labelSize.width, labelSize.height, angle));
                            label._setTextLocation(connectPoint.clone());
                            label._setTextAngle(correctAngle);
                            label._layout(render, DrawingFactory.buildRectangle(connectPoint.x - labelSize.width / 2, connectPoint.y - labelSize.height / 2, labelSize.width, labelSize.height), context);
                        }
                        else if (labelAlignment == HAlign.Right)
                        {
                            connectPoint.x = axisLabelBlock.right;
                            label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(connectPoint.clone(), labelSize, angle));
                            label._setTextLocation(connectPoint.clone());
                            label._setTextAngle(correctAngle);
                            label._layout(render, this._fromRightConnectingPoint(connectPoint.clone(), labelSize, correctAngle), context);
                        }

                        // Clipping is cleared on every layout, so a region from an earlier pass
                        // does not remain when it is no longer needed.
                        if (label is ILineAxisLabelView)
                        {
                            var lineAxisLabel = label as ILineAxisLabelView;
                            lineAxisLabel._setClipping(null);
                            // Only in Clip mode, and only when the rotated bounds are wider than
                            // the rectangle, does the label get a clip region. That region spans
                            // the full rectangle width at the label's own vertical extent.
                            if ((int)label._textOverflow() == (int)TextOverflow.Clip)
                            {
                                var boundary = (label._getRotatedRectangle() as _RectangleShape).getBoundRectangle();
                                if (boundary.width > rectangle.width)
                                {
                                    var region = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, boundary.top, rectangle.width, boundary.height);
                                    lineAxisLabel._setClipping(region);
                                }
                            }
                        }
                    }
                    else if (nearToAxisLine)
                    {
                        connectPoint.x = axisLabelBlock.right;
                        label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(connectPoint.clone(), labelSize, angle));
                        label._setTextLocation(connectPoint.clone());
                        label._setTextAngle(correctAngle);
                        label._layout(render, this._fromRightConnectingPoint(connectPoint.clone(), labelSize, correctAngle), context);
                    }
                    else
                    {
                        connectPoint.x = axisLabelBlock.left;

                        label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(connectPoint.clone(), labelSize, angle));
                        label._setTextLocation(connectPoint.clone());
                        label._setTextAngle(correctAngle);
                        label._layout(render, this._fromLeftConnectingPoint(connectPoint.clone(), labelSize, correctAngle), context);
                    }
                }
            });
            render.restoreTransform();
        }

        /// <summary>
        /// Labels placed near are laid out as near, whatever the axis position.
        /// </summary>
        protected bool _isNear(IAxisView axis)
        {
            if (axis._labels() == AxisPosition.Near)
            {
                return true;
            }
            else
            {
                // Otherwise the labels follow the axis's own position.
                return axis._position() == AxisPosition.Near;
            }
        }

        protected bool _isHorizontal(IAxisView axis)
        {
            return axis._getDefinition()._orientation == Orientation.Horizontal;
        }

        /// <summary>
        /// With no padding option, the definition's default padding is used on all four sides. With
        /// a partial option, each side left unset becomes 0.
        /// </summary>
        protected IMargin _getPadding(IAxisView axis)
        {
            var padding = axis._getDefinition()._option.labelStyle?.padding;
            if (padding == null)
            {
                var labelPadding = axis._getDefinition()._getDefaultLabelPadding();
                return new _Margin(labelPadding, labelPadding, labelPadding, labelPadding);
            }
            var left = 0.0;
            var top = 0.0;
            var right = 0.0;
            var bottom = 0.0;
            if (padding.left != null)
            {
                left = padding.left.value;
            }
            if (padding.top != null)
            {
                top = padding.top.value;
            }

            if (padding.right != null)
            {
                right = padding.right.value;
            }
            if (padding.bottom != null)
            {
                bottom = padding.bottom.value;
            }
            return new _Margin(left, top, right, bottom);
        }

        /// <summary>
        /// Divides the along-axis length by the label count to get one label's slot. On a
        /// horizontal axis 600 wide with 6 labels, the slot is 100 by the full height. At 0 degrees
        /// the result is (slot, thickness). Every non-zero angle returns it swapped as (thickness,
        /// slot), so rotated text is sized against the band's thickness.
        /// </summary>
        private ISize _getRotatedLabelSize(IAxisView axis, ISize suggestedSize, ISize labelSize, double labelCount, double labelAngle)
        {
            var size = suggestedSize.clone();
            double labelWidth;
            double labelHeight;
            if (this._isHorizontal(axis))
            {
                labelWidth = suggestedSize.width / labelCount;
                labelHeight = suggestedSize.height;
            }
            else
            {
                labelWidth = suggestedSize.height;
                labelHeight = suggestedSize.width / labelCount;
            }

            var angle = Math.acos(labelSize.height / labelWidth) * 180 / Math.PI;
            if (labelAngle == 0)
            {
                size = DrawingFactory.buildSize(labelWidth, labelHeight);
            }
            else if (labelAngle >= 90 || labelAngle <= -90)
            {
                size = DrawingFactory.buildSize(labelHeight, labelWidth);
            }
            else if (Functions.isNaN(angle) || Math.abs(angle) < Math.abs(labelAngle))
            {
                size = DrawingFactory.buildSize(labelHeight, labelWidth);
            }
            else
            {
                size = DrawingFactory.buildSize(labelHeight, labelWidth);
            }
            return size;
        }

        /// <summary>
        /// The angle is in degrees. Below 15 in magnitude, the label is treated as level and starts
        /// at the point, vertically centred. A positive angle puts the rectangle above the point
        /// and a negative one below it. At ±90 or beyond, placement passes to the bottom or top
        /// helper with angle 0.
        /// </summary>
        protected IRectangle _fromLeftConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (Math.abs(angle) < 15)
            {
                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height / 2, size.width, size.height);
            }

            if (angle > 0)
            {
                if (angle >= 90)
                {
                    return this._fromBottomConnectingPoint(connectingPoint, size, 0);
                }

                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height, size.width, size.height);
            }

            if (angle <= -90)
            {
                return this._fromTopConnectingPoint(connectingPoint, size, 0);
            }

            return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y, size.width, size.height);
        }

        /// <summary>
        /// The mirror of `_fromLeftConnectingPoint`: the rectangle ends at the point. A positive
        /// angle puts it below, a negative one above, and ±90 passes to the top or bottom helper.
        /// </summary>
        protected IRectangle _fromRightConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (Math.abs(angle) < 15)
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height / 2, size.width, size.height);
            }

            if (angle > 0)
            {
                if (angle >= 90)
                {
                    return this._fromTopConnectingPoint(connectingPoint, size, 0);
                }

                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y, size.width, size.height);
            }

            if (angle <= -90)
            {
                return this._fromBottomConnectingPoint(connectingPoint, size, 0);
            }

            return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height, size.width, size.height);
        }

        /// <summary>
        /// The rectangle hangs below the point, centred when nearly level. A positive angle extends
        /// it to the right of the point and a negative one to the left. At ±90, placement passes to
        /// the left or right helper.
        /// </summary>
        protected IRectangle _fromTopConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (Math.abs(angle) < 15)
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width / 2, connectingPoint.y, size.width, size.height);
            }
            if (angle > 0)
            {
                if (angle >= 90)
                {
                    return this._fromLeftConnectingPoint(connectingPoint, size, 0);
                }
                return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y, size.width, size.height);
            }
            if (angle <= -90)
            {
                return this._fromRightConnectingPoint(connectingPoint, size, 0);
            }

            return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y, size.width, size.height);
        }

        /// <summary>
        /// The rectangle stands above the point, centred when nearly level. A positive angle
        /// extends it to the left and a negative one to the right. At ±90, placement passes to the
        /// right or left helper.
        /// </summary>
        protected IRectangle _fromBottomConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            if (Math.abs(angle) < 15)
            {
                return DrawingFactory.buildRectangle(connectingPoint.x - size.width / 2, connectingPoint.y - size.height, size.width, size.height);
            }
            if (angle > 0)
            {
                if (angle >= 90)
                {
                    return this._fromRightConnectingPoint(connectingPoint, size, 0);
                }

                return DrawingFactory.buildRectangle(connectingPoint.x - size.width, connectingPoint.y - size.height, size.width, size.height);
            }
            if (angle <= -90)
            {
                return this._fromLeftConnectingPoint(connectingPoint, size, 0);
            }

            return DrawingFactory.buildRectangle(connectingPoint.x, connectingPoint.y - size.height, size.width, size.height);
        }

        /// <summary>
        /// Returns a size limit for the label, or null. Clip mode returns null without measuring,
        /// and so does any mode other than Wrap. Wrap returns the slot from `_getRotatedLabelSize`
        /// only when the label reports it can wrap into it. The label's natural size, measured with
        /// no limit, is passed along to that slot calculation.
        /// </summary>
        protected ISize _labelsOverflowSize(IAxisView axis, IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize baseSize, IAxisLabelView labelView, double labelViewsCount, double labelAngle)
        {
            var padding = this._getPadding(axis);
            var isHorizontal = this._isHorizontal(axis);
            var dimension = (isHorizontal ? padding.top + padding.bottom : padding.left + padding.right);
            ISize result = null;
            if ((int)labelView._textOverflow() != (int)TextOverflow.Clip)
            {
                var labelSize = labelView._measure(render, null)._size;
                // On a vertical axis the base size is swapped so the along-axis length is in
                // `width`, as `_getRotatedLabelSize` expects.
                var suggestedSize = isHorizontal ? baseSize.clone() : DrawingFactory.buildSize(baseSize.height, baseSize.width);
                if ((int)labelView._textOverflow() == (int)TextOverflow.Wrap)
                {
                    result = this._getRotatedLabelSize(axis, suggestedSize, labelSize, labelViewsCount, labelAngle);
                    if (labelView._canLabelWrap(axisLabelLayoutPolicy, render, result))
                    {
                        suggestedSize.height = suggestedSize.height - dimension;
                    }
                    else
                    {
                        result = null;
                    }
                }
            }
            return result;
        }
    }
}
