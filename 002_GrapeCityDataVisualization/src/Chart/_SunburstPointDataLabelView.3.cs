/*
 * Positions the data label of one sunburst wedge and records the endpoints of its connector line.
 * _layoutContent measures the text and picks a placement, resolving auto through
 * _resolveAutoPosition. It then lays out the text view in a rectangle anchored at the wedge's
 * mid-angle. Under center the text sits on the ring's middle, under inside it is pulled in by the
 * option's offset, and under any other position it is pushed out and kept within the plot's
 * data-label rectangle. The final anchor becomes _endPoint, and _startPoint lies on the ring's
 * middle or on its outer edge depending on the line position.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
#pragma warning disable CS8632

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption>
    where TPointView : class, ISunburstPointView where TOption : class, IPlotConfigTextOption
    {
        public _SunburstPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {

        }
        public ISunburstPointView _sunburstPointView()
        {
            return (ISunburstPointView)this._pointView;
        }
        /// <summary>
        /// Returns any non-auto position unchanged. For auto, it probes the point offset + radius
        /// out along angle and extends it by the text's width and height away from the centre on
        /// each axis. It answers outside when that point leaves bounds and inside otherwise. For
        /// example, centre (100, 100), angle 0, radius 50, offset 10 and text 40 wide give x = 160
        /// + 40 = 200 while y stays 100; with bounds.right 180 the result is outside.
        /// </summary>
        private TextPosition _resolveAutoPosition(TextPosition position, IPoint center, double angle, double radius, ISize size, double offset, IRectangle bounds)
        {
            if (position != TextPosition.auto)
            {
                return position;
            }
            double x = center.x + Math.cos(angle) * (offset + radius), y;
            y = center.y + Math.sin(angle) * (offset + radius);
            // A coordinate equal to the centre's is not extended, so a label exactly level with
            // the centre is tested only by its other axis.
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
            if (x < bounds.left || x > bounds.right || y < bounds.top || y > bounds.bottom)
            {
                return TextPosition.outside;
            }
            return TextPosition.inside;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (!this._isVisible())
            {
                return;
            }
            ISunburstPointView pointView = this._sunburstPointView();
            var plotView = pointView._getPlotView() as ISunburstPlotView;
            IRectangle plotRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            IPoint centerPoint, startPoint, endPoint;
            ISize textSize;
            double offset;
            // The text is measured against maxWidth and maxHeight before any placement, and
            // textSize sizes every rectangle below.
            textSize = _measure(render, DrawingFactory.buildSize(maxWidth, maxHeight))._size;
            offset = this._option.offset;
            startPoint = null;
            TextPosition position = this._position();
            double halfRadius, radiusMiddle, halfAngle;
            // halfRadius starts as the wedge's outer radius and is later shifted by offset.
            // radiusMiddle is halfway between inner and outer radius, and halfAngle bisects the
            // wedge.
            centerPoint = pointView._getCenter();
            halfRadius = pointView._getRadius();
            radiusMiddle = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
            halfAngle = pointView._getStartAngle() + pointView._getSweepAngle() / 2;
            if (position == TextPosition.auto)
            {
                position = this._resolveAutoPosition(position, centerPoint, halfAngle, halfRadius, textSize, offset, plotRectangle);
            }
            // This outer-edge point at the mid-angle is kept as the connector start unless the
            // line position is center.
            startPoint = DrawingFactory.buildPoint(centerPoint.x + Math.cos(halfAngle) * halfRadius, centerPoint.y + Math.sin(halfAngle) * halfRadius);
            // Centre placement rotates the text to the mid-angle and centres its box on the ring's
            // midpoint, so the end point is a copy of that midpoint.
            if (position == TextPosition.center)
            {
                startPoint = DrawingFactory.buildPoint(centerPoint.x + Math.cos(halfAngle) * radiusMiddle, centerPoint.y + Math.sin(halfAngle) * radiusMiddle);
                endPoint = startPoint.clone();
                this._setTextAngle(halfAngle);
                this._setTextLocation(DrawingFactory.buildPoint(endPoint.x, endPoint.y));
                this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
            }
            else if (position == TextPosition.inside)
            {
                // Inside placement moves the anchor inward by offset and puts the box on the side
                // of the anchor that faces the centre on each axis. On an axis where the anchor
                // equals the centre's coordinate, the box is centred instead. For an anchor with
                // both x and y greater than the centre's, the box spans endPoint.x - width to
                // endPoint.x and endPoint.y - height to endPoint.y.
                halfRadius -= offset;
                endPoint = DrawingFactory.buildPoint(centerPoint.x + Math.cos(halfAngle) * halfRadius, centerPoint.y + Math.sin(halfAngle) * halfRadius);
                if (endPoint.x > centerPoint.x)
                {
                    if (endPoint.y > centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
                else if (endPoint.x < centerPoint.x)
                {
                    if (endPoint.y > centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
                else
                {
                    if (endPoint.y > centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
            }
            else
            {
                // Any other position, outside included, moves the anchor outward by offset and
                // puts the box on the side facing away from the centre. It is again centred on an
                // axis where the anchor equals the centre's coordinate.
                halfRadius += offset;
                endPoint = DrawingFactory.buildPoint(centerPoint.x + Math.cos(halfAngle) * halfRadius, centerPoint.y + Math.sin(halfAngle) * halfRadius);
                if (endPoint.x > centerPoint.x)
                {
                    // Clamping changes endPoint itself, so the box's right side stays within
                    // plotRectangle.right and the connector end moves with it.
                    if (endPoint.x + textSize.width > plotRectangle.right)
                    {
                        endPoint.x = plotRectangle.right - textSize.width;
                    }
                    if (endPoint.y > centerPoint.y)
                    {
                        if (endPoint.y + textSize.height > plotRectangle.bottom)
                        {
                            endPoint.y = plotRectangle.bottom - textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        // When y is less than the centre's, the box ends at the anchor, so moving
                        // the anchor to top + height lines the box's top up with
                        // plotRectangle.top.
                        if (endPoint.y - textSize.height < plotRectangle.top)
                        {
                            endPoint.y = plotRectangle.top + textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
                else if (endPoint.x < centerPoint.x)
                {
                    // On this side the anchor is the box's right edge, so clamping to left + width
                    // puts the box's left side on plotRectangle.left. With left 0, anchor 30 and
                    // width 50, the anchor becomes 50 and the box spans 0 to 50.
                    if (endPoint.x - textSize.width < plotRectangle.left)
                    {
                        endPoint.x = plotRectangle.left + textSize.width;
                    }
                    if (endPoint.y > centerPoint.y)
                    {
                        if (endPoint.y + textSize.height > plotRectangle.bottom)
                        {
                            endPoint.y = plotRectangle.bottom - textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        if (endPoint.y - textSize.height < plotRectangle.top)
                        {
                            endPoint.y = plotRectangle.top + textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
                else
                {
                    // When the anchor's x equals the centre's, only y is clamped and the box is
                    // centred horizontally.
                    if (endPoint.y > centerPoint.y)
                    {
                        if (endPoint.y + textSize.height > plotRectangle.bottom)
                        {
                            endPoint.y = plotRectangle.bottom - textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                    }
                    else if (endPoint.y < centerPoint.y)
                    {
                        if (endPoint.y - textSize.height < plotRectangle.top)
                        {
                            endPoint.y = plotRectangle.top + textSize.height;
                        }
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                    }
                    else
                    {
                        this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                    }
                }
            }
            // The connector starts at the ring's middle for a center line position and otherwise
            // at the outer-edge point found earlier. It ends at the final, possibly clamped,
            // anchor.
            if (this._linePosition() == LinePosition.center)
            {
                radiusMiddle = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
                this._startPoint = DrawingFactory.buildPoint(centerPoint.x + Math.cos(halfAngle) * radiusMiddle, centerPoint.y + Math.sin(halfAngle) * radiusMiddle);
            }
            else
            {
                this._startPoint = startPoint;
            }
            this._endPoint = endPoint;
        }
    }
}
