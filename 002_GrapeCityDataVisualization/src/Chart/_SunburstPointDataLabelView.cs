/*
 * Lays out the data label of one sunburst slice and the connector line from the slice to that
 * label. Every placement is measured along the angle halfway through the slice's sweep. A Center
 * label sits at mid-ring and is rotated to that angle. Inside and Outside labels sit at the outer
 * radius, minus or plus the option's offset. Auto is first resolved by _getPosition, which tests
 * whether an outside label would leave the plot's data-label rectangle; outside labels are then
 * clamped into that rectangle. The method ends by setting the connector's start and end points
 * from the computed positions.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstPointDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption> where TOption : class, IPlotConfigTextOption where TPointView : class, ISunburstPointView
    {
        public _SunburstPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// The TPointView constraint guarantees that _pointView converts to ISunburstPointView, so
        /// this accessor needs no cast.
        /// </summary>
        public ISunburstPointView _sunburstPointView()
        {
            return this._pointView;
        }

        /// <summary>
        /// Decides between Inside and Outside for Auto by trying an outside placement and checking
        /// it against rect. Example: center (100,100), radius 80, offset 10, angle 0 and text width
        /// 30 give x = 190, pushed to 220. With rect.right = 200 the label would leave the
        /// rectangle, so the result is Inside.
        /// </summary>
        private TextPosition _getPosition(TextPosition _position, IPoint _center, double angle, double _radius, ISize _size, double offset, IRectangle rect)
        {
            // A non-Auto position is returned as it is, although _layoutContent only calls this
            // method with Auto.
            if (_position != TextPosition.Auto)
            {
                return _position;
            }

            // This is the anchor an outside label would have, offset pixels beyond the outer
            // radius along the slice's middle angle.
            var datalabelx = _center.x + Math.cos(angle) * (offset + _radius);
            var datalabely = _center.y + Math.sin(angle) * (offset + _radius);

            // The anchor is pushed outward by the full text width or height, on the side away from
            // the center, to reach the label's far corner. A coordinate exactly level with the
            // center is not pushed.
            if (datalabelx > _center.x)
            {
                datalabelx += _size.width;
            }
            else if (datalabelx < _center.x)
            {
                datalabelx -= _size.width;
            }

            if (datalabely > _center.y)
            {
                datalabely += _size.height;
            }
            else if (datalabely < _center.y)
            {
                datalabely -= _size.height;
            }

            // If the far corner lies outside the rectangle on any side, the label falls back to
            // Inside. Otherwise it stays Outside.
            if (datalabelx < rect.left || datalabelx > rect.right || datalabely < rect.top || datalabely > rect.bottom)
            {
                return TextPosition.Inside;
            }

            return TextPosition.Outside;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // For a hidden label nothing is laid out, and _startPoint and _endPoint keep whatever
            // values they already had.
            if ((!_isVisible() ? 0 : 1) == 0)
            {
                return;
            }
            var view = this._sunburstPointView();

            var rectangleD = (view._getPlotView() as ISunburstPlotView)._getLayoutView()._dataLabelsRectangle();
            // This one measured size is used for every text box and every clamp below.
            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
            var offset = __option.offset;
            IPoint arcPoint = null;
            IPoint datalabelPoint = null;
            var position = this._position();
            var center = view._getCenter();
            // The middle angle of the slice is the start plus half the sweep; for example, start
            // 0.5 and sweep 1 give 1.0.
            var deg = view._getStartAngle() + view._getSweepAngle() / 2;

            // Only this branch sets the text angle and location. The Inside and Outside branches
            // leave them as they were.
            if (position == TextPosition.Center)
            {
                // Halfway between the inner and outer radius; for example, inner 40 and outer 80
                // give 60.
                var ir = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
                arcPoint = DrawingFactory.buildPoint(center.x + Math.cos(deg) * ir, center.y + Math.sin(deg) * ir);
                datalabelPoint = arcPoint.clone();
                _setTextAngle(deg);
                _setTextLocation(DrawingFactory.buildPoint(datalabelPoint.x, datalabelPoint.y));
                // The box is centered on the mid-ring point.
                _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width / 2, datalabelPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
            }
            else
            {
                var r = view._getRadius();
                // Auto is resolved here against the outer radius, so the branches below only ever
                // see Inside or Outside.
                if (position == TextPosition.Auto)
                {
                    position = this._getPosition(position, center, deg, r, textSize, offset, rectangleD);
                }
                // The point on the outer edge. It becomes the line start unless the line position
                // is Center.
                arcPoint = DrawingFactory.buildPoint(center.x + Math.cos(deg) * r, center.y + Math.sin(deg) * r);

                // Inside labels are pulled toward the center by offset. Each box then extends from
                // the anchor back toward the center: to the left of the anchor when it lies right
                // of the center, above it when it has a greater y, and centered on any axis where
                // the anchor is level with the center. No clamping is applied here.
                if (position == TextPosition.Inside)
                {
                    r -= offset;
                    datalabelPoint = DrawingFactory.buildPoint(center.x + Math.cos(deg) * r, center.y + Math.sin(deg) * r);
                    if (datalabelPoint.x > center.x)
                    {
                        if (datalabelPoint.y > center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                    else if (datalabelPoint.x < center.x)
                    {
                        if (datalabelPoint.y > center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                    else
                    {
                        if (datalabelPoint.y > center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                }
                else
                {
                    // Outside labels are pushed outward by offset. Each box extends away from the
                    // center and is clamped into the data-label rectangle. The clamps move
                    // datalabelPoint itself, so the connector's end follows the clamped position.
                    r += offset;
                    datalabelPoint = DrawingFactory.buildPoint(center.x + Math.cos(deg) * r, center.y + Math.sin(deg) * r);
                    if (datalabelPoint.x > center.x)
                    {
                        // The ternary is true when the box would pass rectangleD.right. Example: x
                        // 190, width 30 and right 200 give 220 > 200, so x becomes 170.
                        if ((datalabelPoint.x + textSize.width > rectangleD.right ? 0 : 1) == 0)
                        {
                            datalabelPoint.x = rectangleD.right - textSize.width;
                        }
                        if (datalabelPoint.y > center.y)
                        {
                            if ((datalabelPoint.y + textSize.height > rectangleD.bottom ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            // Above the center the box sits above the anchor (from y - height to
                            // y). Clamping y to top + height puts the box's top edge on
                            // rectangleD.top.
                            if ((datalabelPoint.y - textSize.height < rectangleD.top ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            // An anchor level with the center is centered vertically and gets no
                            // vertical clamp.
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x, datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                    else if (datalabelPoint.x < center.x)
                    {
                        // Left of the center the box ends at the anchor (from x - width to x).
                        // Setting x to left + width puts its left edge on rectangleD.left.
                        if ((datalabelPoint.x - textSize.width < rectangleD.left ? 0 : 1) == 0)
                        {
                            datalabelPoint.x = rectangleD.left + textSize.width;
                        }
                        if (datalabelPoint.y > center.y)
                        {
                            if ((datalabelPoint.y + textSize.height > rectangleD.bottom ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            if ((datalabelPoint.y - textSize.height < rectangleD.top ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - textSize.width, datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                    else
                    {
                        // An anchor straight above or below the center is centered horizontally,
                        // so only the vertical clamp applies.
                        if (datalabelPoint.y > center.y)
                        {
                            if ((datalabelPoint.y + textSize.height > rectangleD.bottom ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.bottom - textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y, textSize.width, textSize.height), context);
                        }
                        else if (datalabelPoint.y < center.y)
                        {
                            if ((datalabelPoint.y - textSize.height < rectangleD.top ? 0 : 1) == 0)
                            {
                                datalabelPoint.y = rectangleD.top + textSize.height;
                            }
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y - textSize.height, textSize.width, textSize.height), context);
                        }
                        else
                        {
                            _textView()._layout(render, DrawingFactory.buildRectangle(datalabelPoint.x - (textSize.width / 2), datalabelPoint.y - (textSize.height / 2), textSize.width, textSize.height), context);
                        }
                    }
                }
            }

            // With the Center line position it starts halfway through the ring, otherwise on the outer
            // edge. For a centred label and an inside line, start and end have the same
            // coordinates.
            if (_linePosition() == LinePosition.Center)
            {
                // This is the same mid-ring radius that the Center label uses.
                var ir = view._getInnerRadius() + (view._getRadius() - view._getInnerRadius()) / 2;
                _startPoint = DrawingFactory.buildPoint(center.x + Math.cos(deg) * ir, center.y + Math.sin(deg) * ir);
            }
            else
            {
                _startPoint = arcPoint;
            }
            // The end is the label anchor after any Auto resolution and clamping. For a Center
            // label it is a copy of arcPoint.
            _endPoint = datalabelPoint;
        }
    }
}
