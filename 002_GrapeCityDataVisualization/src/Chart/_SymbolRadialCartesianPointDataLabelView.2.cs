/*
 * Places the data label of one symbol point on a radial chart and records the two ends of its
 * leader line. When no rectangle is supplied, the label is placed relative to the point's own
 * rectangle and the plot's radial center. The point's scaled value serves as the angle, and the
 * label is pushed outward or pulled inward along that angle by the configured offset. The label is
 * anchored in whichever quadrant the moved point falls relative to the radial center. Only outward
 * labels are clamped to the layout's data-label rectangle. The resulting points become
 * `_startPoint` and `_endPoint`.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolRadialCartesianPointDataLabelView : _RadialCartesianPointDataLabelView<ISymbolCartesianPointView>
    {
        public _SymbolRadialCartesianPointDataLabelView(ISymbolCartesianPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }

        /// <summary>
        /// Lays out the label text and sets the leader line ends; its own geometry runs only when
        /// the caller passes no rectangle.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A supplied rectangle means the caller has already fixed the area, so the generic
            // base layout handles it unchanged.
            if (rectangle != null)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }
            var view = _pointView._getCartesianSeriesView()._getCartesianGroupView();
            rectangle = _getRectangle();
            var plotView = view._getCartesianPlotView();
            // Bounds used to clamp outward labels so their box does not leave the data-label area;
            // inward labels are not checked against it.
            IRectangle maxRect = plotView._getLayoutView()._dataLabelsRectangle();
            var textPosition = _position();
            double offset = __option.offset;

            // The text is measured once against `maxWidth`; every branch below sizes its box from
            // this result.
            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 31))._size;
            double? outerRadius;
            double startAngle;
            double endAngle;

            var center = rectangle.center.clone();

            // The `as` cast gives null when the vertical axis is not radial; the value goes to
            // `_calculateRadius` either way.
            var valueAxisView = view._verticalAxisView() as IRadialAxisView;

            IPoint endPoint;
            // Center position ignores the angle and offset: the box is centered on the point's
            // rectangle center.
            if (textPosition == TextPosition.Center)
            {
                endPoint = center.clone();
                _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
            }
            else
            {
                // `realCenter` is the plot's radial center from the group's `_cx`/`_cy`, while
                // `center` is the point's own rectangle center; quadrant tests below compare
                // against `realCenter`.
                IPoint realCenter = this._getCenter();
                outerRadius = this._getValue();
                // The scaled value from `_getValue` is used directly as the angle given to
                // `Math.cos`/`Math.sin`.
                endAngle = (double)outerRadius;
                var radius = this._calculateRadius(valueAxisView, endAngle);
                // Auto is resolved only when a radius is available; with a null radius
                // `textPosition` stays Auto and falls into the outward branch below.
                if (textPosition == TextPosition.Auto && radius != null)
                {
                    startAngle = (double)radius;
                    textPosition = this._resolveAutoTextPosition(textPosition, realCenter, endAngle, startAngle, textSize, offset);
                }
                // Inside: the end point moves back from the point center against the angle by
                // `offset`, and the box corner is chosen so the text extends toward the radial
                // center.
                if (textPosition == TextPosition.Inside)
                {
                    endPoint = DrawingFactory.buildPoint(center.x - Math.cos(endAngle) * offset, center.y - Math.sin(endAngle) * offset);
                    // Example: with `realCenter` (100,100) and `endPoint` (130,80), x is greater
                    // and y is less, so the box's right edge sits at 130 and its top at 80,
                    // extending left and down.
                    if (endPoint.x > realCenter.x)
                    {
                        if (endPoint.y > realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        else if (endPoint.y < realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y, textSize.width, textSize.height), context);
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.x < realCenter.x)
                    {
                        if (endPoint.y > realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        else if (endPoint.y < realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, textSize.width, textSize.height), context);
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        if (endPoint.y > realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        else if (endPoint.y < realCenter.y)
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
                else
                {
                    // Outside: the end point moves forward along the angle by `offset`, and the
                    // box extends away from the radial center. Example: with center (110,50),
                    // angle 0 and offset 10, the end point is (120,50); with y equal to
                    // `realCenter.y`, the box is vertically centered there.
                    endPoint = DrawingFactory.buildPoint(center.x + Math.cos(endAngle) * offset, center.y + Math.sin(endAngle) * offset);
                    if (endPoint.x > realCenter.x)
                    {
                        // Right-side clamp. Example: x 120, width 40 and `maxRect.right` 150 give
                        // 160 > 150, so x becomes 110. The moved end point also moves the leader
                        // line's end.
                        if ((endPoint.x + textSize.width) > maxRect.right)
                        {
                            endPoint.x = maxRect.right - textSize.width;
                        }
                        if (endPoint.y > realCenter.y)
                        {
                            if ((endPoint.y + textSize.height) > maxRect.bottom)
                            {
                                endPoint.y = maxRect.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (endPoint.y < realCenter.y)
                        {
                            if ((endPoint.y - textSize.height) < maxRect.top)
                            {
                                // The box top here is `endPoint.y - height`, so setting
                                // `endPoint.y` to `top + height` puts the box top exactly on
                                // `maxRect.top`.
                                endPoint.y = maxRect.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.x < realCenter.x)
                    {
                        if ((endPoint.x - textSize.width) < maxRect.left)
                        {
                            // The box's left edge is `endPoint.x - width` on this side, so this
                            // puts it exactly on `maxRect.left`.
                            endPoint.x = maxRect.left + textSize.width;
                        }
                        if (endPoint.y > realCenter.y)
                        {
                            if ((endPoint.y + textSize.height) > maxRect.bottom)
                            {
                                endPoint.y = maxRect.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (endPoint.y < realCenter.y)
                        {
                            if ((endPoint.y - textSize.height) < maxRect.top)
                            {
                                endPoint.y = maxRect.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        // The end point lies directly above or below the radial center (or on it),
                        // so the box is centered horizontally and only vertical clamping applies.
                        if (endPoint.y > realCenter.y)
                        {
                            if ((endPoint.y + textSize.height) > maxRect.bottom)
                            {
                                endPoint.y = maxRect.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (endPoint.y < realCenter.y)
                        {
                            if ((endPoint.y - textSize.height) < maxRect.top)
                            {
                                endPoint.y = maxRect.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                            _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
            }
            // The leader line starts at the point rectangle's center in both cases, because
            // `center` is not moved in this method.
            if (this._linePosition() == LinePosition.Center)
            {
                this._startPoint = rectangle.center;
            }
            else
            {
                this._startPoint = center;
            }
            // Stored after any clamping, so the line ends where the label was actually placed.
            this._endPoint = endPoint;
        }

        /// <summary>
        /// Turns Auto into a concrete position by offsetting the point rectangle's center along the
        /// angle and passing that spot, the radial center, `radius` and the text size to
        /// `_calculateTextAutoPositionBy`. Any non-Auto input is returned as is.
        /// </summary>
        TextPosition _resolveAutoTextPosition(TextPosition textPosition, IPoint center, double endAngle, double radius, ISize textSize, double? offset)
        {
            if (textPosition != TextPosition.Auto)
            {
                return textPosition;
            }
            if (offset == null)
            {
                // A missing offset counts as zero, so the test point is the rectangle center
                // itself.
                offset = 0;
            }
            IPoint labelCenter = this._getRectangle().center;
            double x = labelCenter.x + Math.cos(endAngle) * (double)offset;
            double y = labelCenter.y + Math.sin(endAngle) * (double)offset;
            return _calculateTextAutoPositionBy(x, y, center, radius, endAngle, textSize);
        }

        /// <summary>
        /// Returns the point's scaled value on the axis that carries values. With swapped axes this
        /// is the x axis applied to the point's x value index; otherwise it is the y axis applied
        /// to the display value, or null when there is no display value.
        /// </summary>
        double? _getValue()
        {
            var groupView = _pointView._getCartesianSeriesView()._getCartesianGroupView();
            var pointView = _pointView;
            if (groupView._getCartesianPlotView()._isSwapedAxes())
            {
                return groupView._xAxisView()._scaleModel._value(pointView._getXValueIndex());
            }
            var v = pointView._getDisplayValue();
            if (v != null)
            {
                return groupView._yAxisView()._scaleModel._value(v.value);
            }
            return null;
        }

        /// <summary>
        /// Builds the radial center of the point's group from `_cx` and `_cy`; each call creates a
        /// new point.
        /// </summary>
        IPoint _getCenter()
        {
            var groupView = this._pointView._getCartesianSeriesView()._getCartesianGroupView();
            return DrawingFactory.buildPoint(groupView._cx(), groupView._cy());
        }
    }
}
