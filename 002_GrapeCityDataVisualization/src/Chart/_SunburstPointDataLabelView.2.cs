/*
 * Places the data label of one sunburst segment on the ray through the segment's mid-angle, then
 * records the leader line's start and end points. Center mode puts the text box on the middle of
 * the ring. Outside mode first checks with _validatePosition whether the box would fit in the
 * data-label rectangle, and drops to Inside if it would not. Inside moves the anchor inward by the
 * option offset and lets the box extend toward the center. Outside moves it outward by the offset,
 * lets the box extend away from the center, and clamps it to that rectangle. _updateLinePoints
 * runs last in each path.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _SunburstPointDataLabelView : _BaseDataPointLabelView<ISunburstPointView>
    {
        public _SunburstPointDataLabelView(ISunburstPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }

        public ISunburstPointView _sunburstPointView()
        {
            return this._pointView;
        }

        /// <summary>
        /// Leaves every position except Outside as it is. For Outside it takes the anchor at radius
        /// plus offset and pushes it out by the label's full width and height on whichever side of
        /// the center it lies. It returns Inside if that corner leaves plotView. Example: center
        /// (100,100), angle 0, radius 50, offset 10 and width 40 give x = 160 + 40 = 200. With
        /// plotView.right at 180 the result is Inside. Here y equals center.y, so no height is
        /// added.
        /// </summary>
        private TextPosition _validatePosition(TextPosition position, IPoint center, double angle, double radius, ISize size,
            double offset, IRectangle plotView)
        {
            if (position != TextPosition.Outside)
            {
                return position;
            }

            var x = center.x + Math.cos(angle) * (offset + radius);
            double y = center.y + Math.sin(angle) * (offset + radius);
            // A coordinate exactly equal to the center's is not extended, so a label on an axis is
            // checked only by its anchor on that axis.
            if (x > center.x)
            {
                x += size.width;
            }
            else if (x < center.x)
            {
                x -= size.width;
            }

            if (y > center.y)
            {
                y += size.height;
            }
            else if (y < center.y)
            {
                y -= size.height;
            }

            if (x < plotView.left || x > plotView.right || y < plotView.top || y > plotView.bottom)
            {
                return TextPosition.Inside;
            }

            return TextPosition.Outside;
        }

        /// <summary>
        /// For the Center line position the leader line starts at the ring's mid radius rather than the outer edge,
        /// so it runs from inside the segment to the label.
        /// </summary>
        private void _updateLinePoints(IPoint center, double angle, double orgRadius, IPoint start, IPoint end)
        {
            if (this._linePosition() == LinePosition.Center)
            {
                var orgEnd = DrawingFactory.buildPoint(center.x + Math.cos(angle) * orgRadius,
                    center.y + Math.sin(angle) * orgRadius);
                this._startPoint = orgEnd;
            }
            else
            {
                this._startPoint = start;
            }

            // The end point is always the caller's end, including any clamping applied to it
            // during layout.
            this._endPoint = end;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // A hidden label returns before measuring, so neither the text view nor the line
            // points are updated.
            if (!this._isVisible())
            {
                return;
            }

            var pointView = this._sunburstPointView();

            // Both the Outside fit test and the clamping use the data-label rectangle from the
            // sunburst plot's layout view.
            var plotView = ((pointView._getPlotView()) as ISunburstPlotView)._getLayoutView()._dataLabelsRectangle();
            // The measured size drives every rectangle and every clamp below.
            var size = this._measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
            var offset = this.__option.offset;
            var position = this._position();
            var center = pointView._getCenter();
            // Example: start angle 0 and sweep π/2 put the label on the ray at π/4.
            var angle = pointView._getStartAngle() + pointView._getSweepAngle() / 2;
            // Midway between the ring's edges. Example: inner radius 40 and radius 80 give 60,
            // which is the Center anchor and the line start used by LinePosition.Center.
            var orgRadius = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
            // The box is centered on the mid-ring point, and the start and end points are the
            // same. The mid-angle is passed to _setTextAngle only in this branch.
            if (position == TextPosition.Center)
            {
                var labelStart = DrawingFactory.buildPoint(center.x + Math.cos(angle) * orgRadius,
                    center.y + Math.sin(angle) * orgRadius);
                var labelEnd = labelStart.clone();
                this._textView()._layout(render,
                    DrawingFactory.buildRectangle(labelEnd.x - size.width / 2, labelEnd.y - size.height / 2, size.width,
                        size.height), context);
                this._setTextLocation(DrawingFactory.buildPoint(labelEnd.x, labelEnd.y));
                this._setTextAngle(angle);
                this._updateLinePoints(center, angle, orgRadius, labelStart, labelEnd);
                return;
            }

            // Inside and Outside measure from the outer radius, not the mid-ring radius.
            var radius = pointView._getRadius();
            if (position == TextPosition.Outside)
            {
                // May turn Outside into Inside, so the branch below is chosen after this check.
                position = this._validatePosition(position, center, angle, radius, size, offset, plotView);
            }

            // The leader line's default start lies on the segment's outer edge.
            var start = DrawingFactory.buildPoint(center.x + Math.cos(angle) * radius, center.y + Math.sin(angle) * radius);
            IPoint end;
            if (position == TextPosition.Inside)
            {
                // In this branch, end is never clamped to plotView.
                radius -= offset;
                end = DrawingFactory.buildPoint(center.x + Math.cos(angle) * radius, center.y + Math.sin(angle) * radius);
                // The box corner nearest the ray sits on end, so the box extends toward the center
                // on each axis. Where end lies exactly on the center's x or y, the box is centered
                // on that axis instead.
                if (end.x > center.x)
                {
                    if (end.y > center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y - size.height, size.width,
                                size.height), context);
                    }
                    else if (end.y < center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y, size.width, size.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y - size.height / 2, size.width,
                                size.height), context);
                    }
                }
                else if (end.x < center.x)
                {
                    if (end.y > center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y - size.height, size.width, size.height),
                            context);
                    }
                    else if (end.y < center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y, size.width, size.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y - size.height / 2, size.width, size.height),
                            context);
                    }
                }
                else
                {
                    if (end.y > center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y - size.height, size.width,
                                size.height), context);
                    }
                    else if (end.y < center.y)
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y, size.width, size.height),
                            context);
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y - size.height / 2, size.width,
                                size.height), context);
                    }
                }
            }
            else
            {
                // Outside: the anchor moves out by offset, and the corner nearest the center sits
                // on end, so the box extends outward. On each side it is clamped to plotView, and
                // the clamp moves end itself, which also shifts the leader line's end.
                radius += offset;
                end = DrawingFactory.buildPoint(center.x + Math.cos(angle) * radius,
                    center.y + Math.sin(angle) * radius);
                if (end.x > center.x)
                {
                    // Example: end.x 160, width 40 and right edge 180 move end.x to 140, so the
                    // box ends exactly at the edge.
                    if (end.x + size.width > plotView.right)
                    {
                        end.x = plotView.right - size.width;
                    }

                    if (end.y > center.y)
                    {
                        if (end.y + size.height > plotView.bottom)
                        {
                            end.y = plotView.bottom - size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y, size.width, size.height), context);
                    }
                    else if (end.y < center.y)
                    {
                        // Here the box spans from end.y minus its height up to end.y, so keeping
                        // its top on the edge puts end at top plus height.
                        if (end.y - size.height < plotView.top)
                        {
                            end.y = plotView.top + size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y - size.height, size.width, size.height), context
                        );
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x, end.y - size.height / 2, size.width, size.height),
                            context);
                    }
                }
                else if (end.x < center.x)
                {
                    // On the left the box spans from end.x minus its width to end.x, so the clamp
                    // keeps end one width right of the left edge.
                    if (end.x - size.width < plotView.left)
                    {
                        end.x = plotView.left + size.width;
                    }

                    if (end.y > center.y)
                    {
                        if (end.y + size.height > plotView.bottom)
                        {
                            end.y = plotView.bottom - size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y, size.width, size.height), context);
                    }
                    else if (end.y < center.y)
                    {
                        if (end.y - size.height < plotView.top)
                        {
                            end.y = plotView.top + size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y - size.height, size.width,
                                size.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width, end.y - size.height / 2, size.width,
                                size.height), context);
                    }
                }
                else
                {
                    // On the vertical axis through the center, the box is centered horizontally
                    // and only its vertical extent is clamped.
                    if (end.y > center.y)
                    {
                        if (end.y + size.height > plotView.bottom)
                        {
                            end.y = plotView.bottom - size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y, size.width, size.height),
                            context);
                    }
                    else if (end.y < center.y)
                    {
                        if (end.y - size.height < plotView.top)
                        {
                            end.y = plotView.top + size.height;
                        }

                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y - size.height, size.width,
                                size.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render,
                            DrawingFactory.buildRectangle(end.x - size.width / 2, end.y - size.height / 2, size.width,
                                size.height), context);
                    }
                }
            }

            // The start is the outer-edge point. In LinePosition.Center mode it is replaced by the
            // mid-ring point in _updateLinePoints.
            this._updateLinePoints(center, angle, orgRadius, start, end);
        }
    }
}
