/*
 * Positions the data label of one candlestick point. The label is hidden, and layout is skipped,
 * unless the point has both a top start and a bottom start point. _layoutContent measures the text
 * and resolves the configured position against the plot rectangle through translatePosition.
 * layout then places the text inside the data-labels rectangle and records a connector from the
 * candlestick edge to the label in _startPoint and _endPoint.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, ICandlestickPointView
        where TOption : class, IPlotConfigTextOption
    {
        public _CandlestickPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// Computes the label rectangle and its connector. The anchor is the midpoint of the top
        /// end and bottom end points. newStartPoint stays on the candlestick edge and becomes
        /// _startPoint, while startPoint is pushed out by the offset and becomes _endPoint, the
        /// text edge nearest the candlestick.
        /// </summary>
        private void layout(IRender render, IRenderContext context, TextPosition position, Placement placement, double offset, ISize size, IRectangle target)
        {
            IReadOnlyPoint candlestickTopStart;
            IReadOnlyPoint candlestickBottomStart;
            IReadOnlyPoint candlestickTopEnd;
            IReadOnlyPoint candlestickBottomEnd;
            IPoint startPoint;
            IPoint candlestickPoint;
            IPoint newStartPoint;
            IPoint textStartPoint;
            var pointView = this._pointView;
            // A missing middle rectangle is replaced by an empty rectangle, so the left and right
            // cases can still read its width.
            IReadOnlyRectangle candlestick = (pointView._getMiddleRect() == null) ? _DrawingUtility._buildEmptyRectangle() : pointView._getMiddleRect();
            candlestickTopStart = pointView._getTopStart();
            candlestickBottomStart = pointView._getBottomStart();
            candlestickTopEnd = pointView._getTopEnd();
            candlestickBottomEnd = pointView._getBottomEnd();
            candlestickPoint = DrawingFactory.buildPoint((candlestickTopEnd.x + candlestickBottomEnd.x) / 2, (candlestickTopEnd.y + candlestickBottomEnd.y) / 2);
            newStartPoint = candlestickPoint.clone();
            startPoint = candlestickPoint.clone();
            textStartPoint = candlestickPoint.clone();
            // Center keeps the anchor and only shifts x so the text, centered on it, stays within
            // target horizontally. y is never adjusted here.
            if (position == TextPosition.Center)
            {
                if (textStartPoint.x + size.width / 2 > target.right)
                {
                    textStartPoint.x = target.right - size.width / 2;
                }
                else if (textStartPoint.x - size.width / 2 < target.left)
                {
                    textStartPoint.x = target.left + size.width / 2;
                }
            }
            else
            {
                // Inside means the label runs from the chosen edge toward the candlestick body.
                // Every other position, including an unresolved Auto, is handled as Outside.
                bool down = position == TextPosition.Inside;

                // translatePosition has already folded the sign of the offset into the position,
                // so only its size is used here.
                offset = Math.Abs(offset);
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                    case Placement.Bottom:
                        bool top = placement == Placement.Auto || placement == Placement.Top;

                        if (top)
                        {
                            newStartPoint.y = candlestickTopStart.y;
                            startPoint.y = candlestickTopStart.y;
                        }
                        else
                        {
                            newStartPoint.y = candlestickBottomStart.y;
                            startPoint.y = candlestickBottomStart.y;
                        };
                        // This is true for top with Inside or bottom with Outside, where the label
                        // grows downward. Example: a top start y of 100, offset 10 and height 20
                        // give startPoint.y 110 and a text center of 120, so the text spans 110 to
                        // 130. If target.bottom were 125, startPoint.y would be pulled back to
                        // 105.
                        if (top == down)
                        {
                            startPoint.y += offset;

                            if (startPoint.y + size.height > target.bottom)
                            {
                                startPoint.y = target.bottom - size.height;
                            };
                            textStartPoint.y = startPoint.y + size.height / 2;
                        }
                        else
                        {
                            // The upward case mirrors this: the text ends at startPoint.y and
                            // extends size.height above it, and it is pulled down if it would
                            // cross target.top.
                            startPoint.y -= offset;

                            if (startPoint.y - size.height < target.top)
                            {
                                startPoint.y = target.top + size.height;
                            };
                            textStartPoint.y = startPoint.y - size.height / 2;
                        }
                        break;
                    case Placement.Left:
                    case Placement.Right:
                        bool left = placement == Placement.Left;

                        if (left)
                        {
                            // The left and right edges lie half the middle rectangle's width away
                            // from the anchor.
                            newStartPoint.x = candlestickPoint.x - candlestick.width / 2;
                            startPoint.x = newStartPoint.x;
                        }
                        else
                        {
                            newStartPoint.x = candlestickPoint.x + candlestick.width / 2;
                            startPoint.x = newStartPoint.x;
                        };
                        // This is true for left with Inside or right with Outside, where the label
                        // extends rightward from the edge. The other case extends leftward. Both
                        // are clamped to target the same way as the vertical cases.
                        if (down == left)
                        {
                            startPoint.x += offset;

                            if (startPoint.x + size.width > target.right)
                            {
                                startPoint.x = target.right - size.width;
                            };
                            textStartPoint.x = startPoint.x + size.width / 2;
                        }
                        else
                        {
                            startPoint.x -= offset;

                            if (startPoint.x - size.width < target.left)
                            {
                                startPoint.x = target.left + size.width;
                            };
                            textStartPoint.x = startPoint.x - size.width / 2;
                        }
                        break;
                }
            }

            // The connector runs from the candlestick edge to the shifted text edge. In the Center
            // case, and for placements with no case above, both ends stay at the anchor.
            this._startPoint = newStartPoint;
            this._endPoint = startPoint;
            this._textView()._layout(render, DrawingFactory.buildRectangle(textStartPoint.x - size.width / 2, textStartPoint.y - size.height / 2, size.width, size.height), context);
        }

        /// <summary>
        /// Turns the configured position into Inside, Outside or Center, using the signed offset.
        /// For example, an explicit Inside with an offset of -5 becomes Outside, and an explicit
        /// Outside with -5 becomes Inside.
        /// </summary>
        private TextPosition translatePosition(TextPosition position, Placement placement, IReadOnlyRectangle candlestick, IRectangle target, double offset, ISize size)
        {
            if (position == TextPosition.Center)
            {
                return TextPosition.Center;
            }
            if (position == TextPosition.Auto)
            {
                // Under Auto, a negative offset makes Inside the first choice and a positive
                // offset makes Outside the first choice. The other side is used only when the
                // label would cross target in the direction it grows. Example for Top with offset
                // 10, height 20, top start y 25 and target.top 0: 25 - 10 - 20 = -5 crosses the
                // top, so Inside is returned.
                bool down = offset < 0;
                offset = Math.Abs(offset);
                IReadOnlyPoint _topStart = this._pointView._getTopStart();
                IPoint candlestickPoint = DrawingFactory.buildPoint(candlestick.left + candlestick.width / 2, candlestick.top + candlestick.height / 2);

                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                        if (down)
                        {
                            return (_topStart.y + offset + size.height > target.bottom) ? TextPosition.Outside : TextPosition.Inside;
                        }
                        return (_topStart.y - offset - size.height < target.top) ? TextPosition.Inside : TextPosition.Outside;
                    case Placement.Bottom:
                        if (down)
                        {
                            return (_topStart.y - offset - size.height < target.top) ? TextPosition.Outside : TextPosition.Inside;
                        }
                        return (_topStart.y + offset + size.height > target.bottom) ? TextPosition.Inside : TextPosition.Outside;
                    case Placement.Left:
                        if (down)
                        {
                            return (candlestickPoint.x + offset + size.width > target.right) ? TextPosition.Outside : TextPosition.Inside;
                        }
                        return (candlestickPoint.x - offset - size.width < target.left) ? TextPosition.Inside : TextPosition.Outside;
                    case Placement.Right:
                        if (down)
                        {
                            return (candlestickPoint.x - offset - size.width < target.left) ? TextPosition.Outside : TextPosition.Inside;
                        }
                        return (candlestickPoint.x + offset + size.width > target.right) ? TextPosition.Inside : TextPosition.Outside;
                }
                // A placement not listed leaves Auto. layout's switch has no case for it either,
                // so the text stays at the anchor.
                return TextPosition.Auto;
            }
            if (position == TextPosition.Inside)
            {
                // An explicit Inside or Outside keeps its meaning for a non-negative offset and
                // swaps for a negative one.
                return (offset < 0) ? TextPosition.Outside : TextPosition.Inside;
            }
            return (offset < 0) ? TextPosition.Inside : TextPosition.Outside;
        }

        /// <summary>
        /// Both start points are needed because layout reads their y values for top and bottom
        /// placement.
        /// </summary>
        private bool checkRequiredPoints()
        {
            TPointView pointView = this._pointView;
            var candlestickTopStart = pointView._getTopStart();
            var candlestickBottomStart = pointView._getBottomStart();
            return (candlestickTopStart != null && candlestickBottomStart != null);
        }

        public override bool _isVisible()
        {
            if (!this.checkRequiredPoints())
            {
                return false;
            }
            return base._isVisible();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (!this.checkRequiredPoints())
            {
                return;
            }
            ICartesianPlotView plotView = this._pointView._getPlotView() as ICartesianPlotView;
            IReadOnlyRectangle candlestick = (this._pointView._getMiddleRect() == null) ? _DrawingUtility._buildEmptyRectangle() : this._pointView._getMiddleRect();
            // The side choice is judged against the plot rectangle, while the final clamp in
            // layout uses this data-labels rectangle.
            IRectangle layoutRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            // The text is measured against a box maxWidth wide and 30 high. The resulting size
            // drives both the side choice and the clamping.
            ISize size = _measure(render, DrawingFactory.buildSize(this.maxWidth, 30))._size;
            TextPosition position = this._position();
            double offset = this.__option.offset;
            Placement placement = this.__option.placement;
            TextPosition tranPosition = this.translatePosition(position, placement, candlestick, plotView._rectangle(), offset, size);
            this.layout(render, context, tranPosition, placement, offset, size, layoutRectangle);
        }
    }
}
