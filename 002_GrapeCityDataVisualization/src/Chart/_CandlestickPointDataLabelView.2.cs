/*
 * Places the data label of a candlestick point. _layoutContent skips points missing their top or
 * bottom start, measures the text and picks a text position with _relativePosition. It then hands
 * off to _layout, which anchors the label at the top or bottom line start or at a side of the
 * middle rectangle, pushes it out by the offset and clamps it into the data labels rectangle.
 * _layout also records the leader line from the candle to the label, and _isVisible hides labels
 * for points missing those start points.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPointDataLabelView : _XyCartesianPointDataLabelView<ICandlestickPointView>
    {
        public _CandlestickPointDataLabelView(ICandlestickPointView pointView, IDataLabelContent model, IPlotConfigTextOption option) : base(pointView, model, option)
        {
        }

        /// <summary>
        /// Works on three copies of the midpoint between the top-line end and the bottom-line end:
        /// linePoint is where the leader line touches the candle, startPoint is the label edge
        /// nearest the candle, and pivotPoint is the centre of the text rectangle.
        /// </summary>
        private void _layout(IRender render, IRenderContext context, TextPosition position, Placement relativePosition, double offset, ISize size, IRectangle parentRect)
        {
            IReadOnlyPoint topStart = null;
            IReadOnlyPoint topEnd = null;
            IReadOnlyPoint bottomStart = null;
            IReadOnlyPoint bottomEnd = null;

            IPoint linePoint = null;
            IPoint centerPoint = null;

            IPoint startPoint = null;
            IPoint pivotPoint = null;

            var pointView = _pointView;

            // A null middle rectangle becomes an empty one so the Left/Right branch can still read
            // its width.
            var rect = pointView._getMiddleRect() == null ? _DrawingUtility._buildEmptyRectangle() : pointView._getMiddleRect();

            topStart = pointView._getTopStart();
            bottomStart = pointView._getBottomStart();
            topEnd = pointView._getTopEnd();
            bottomEnd = pointView._getBottomEnd();
            centerPoint = DrawingFactory.buildPoint((topEnd.x + bottomEnd.x) / 2, (topEnd.y + bottomEnd.y) / 2);
            startPoint = centerPoint.clone();
            linePoint = centerPoint.clone();
            pivotPoint = centerPoint.clone();

            // Relative keeps the label centred on the midpoint and only shifts it sideways to fit
            // within parentRect; linePoint and startPoint stay on the midpoint, so the leader line
            // has zero length.
            if (position == TextPosition.Relative)
            {
                if (pivotPoint.x + size.width / 2 > parentRect.right)
                {
                    pivotPoint.x = parentRect.right - size.width / 2;
                }
                else
                {
                    if (pivotPoint.x - size.width / 2 < parentRect.left)
                    {
                        pivotPoint.x = parentRect.left + size.width / 2;
                    }
                }

            }
            else
            {
                // _relativePosition has already folded the sign of offset into position, so only
                // its size is used here; for example -5 becomes 5.
                var topTextPosition = position == TextPosition.Top;
                if (offset < 0)
                {
                    offset = -offset;
                }
                switch (relativePosition)
                {
                    case Placement.Auto:
                    case Placement.Top:
                    case Placement.Bottom:
                        {
                            // Auto is treated like Top and anchors at topStart; Bottom anchors at
                            // bottomStart.
                            var isTop = relativePosition == Placement.Auto ? true : relativePosition == Placement.Top;
                            if (isTop)
                            {
                                linePoint.y = topStart.y;
                                startPoint.y = topStart.y;
                            }
                            else
                            {
                                linePoint.y = bottomStart.y;
                                startPoint.y = bottomStart.y;
                            }

                            // When the anchor side matches the Top position, the label extends in
                            // +y from the anchor, otherwise in -y. Example: topStart.y 100, offset
                            // 5 and height 15 give startPoint.y 105 and pivot 112.5; with
                            // parentRect.bottom 110 it is pulled back to 95, with pivot 102.5.
                            if (isTop == topTextPosition)
                            {
                                startPoint.y += offset;
                                if (startPoint.y + size.height > parentRect.bottom)
                                {
                                    startPoint.y = parentRect.bottom - size.height;
                                }
                                pivotPoint.y = startPoint.y + size.height / 2;

                            }
                            else
                            {
                                // Here the label spans startPoint.y - height to startPoint.y, so
                                // the clamp keeps its smaller-y edge at or beyond parentRect.top.
                                startPoint.y -= offset;
                                if (startPoint.y - size.height < parentRect.top)
                                {
                                    startPoint.y = parentRect.top + size.height;
                                }
                                pivotPoint.y = startPoint.y - size.height / 2;
                            }
                        }
                        break;
                    case Placement.Left:
                    case Placement.Right:
                        {
                            // The anchor is the left or right edge of the middle rectangle, found
                            // from the midpoint x plus or minus half the rectangle's width.
                            var isLeft = relativePosition == Placement.Left;
                            if (isLeft)
                            {
                                linePoint.x = pivotPoint.x - rect.width / 2;
                                startPoint.x = linePoint.x;
                            }
                            else
                            {
                                linePoint.x = pivotPoint.x + rect.width / 2;
                                startPoint.x = linePoint.x;
                            }

                            // The same rule applies along x: Top with Left, or a non-Top position
                            // with Right, extends the label in +x from the edge, and the other
                            // pairings extend it in -x, each clamped to parentRect.
                            if (topTextPosition == isLeft)
                            {
                                startPoint.x += offset;
                                if (startPoint.x + size.width > parentRect.right)
                                {
                                    startPoint.x = parentRect.right - size.width;
                                }
                                pivotPoint.x = startPoint.x + size.width / 2;
                            }
                            else
                            {
                                startPoint.x -= offset;
                                if (startPoint.x - size.width < parentRect.left)
                                {
                                    startPoint.x = parentRect.left + size.width;
                                }
                                pivotPoint.x = startPoint.x - size.width / 2;
                            }

                        }
                        break;
                }
            }
            // The leader line runs from the anchor on the candle (linePoint) to the label's near
            // edge (startPoint); the text is then laid out in a rectangle of the measured size
            // centred on pivotPoint.
            _startPoint = linePoint;
            _endPoint = startPoint;
            _textView()._layout(render, DrawingFactory.buildRectangle(pivotPoint.x - size.width / 2, pivotPoint.y - size.height / 2, size.width, size.height), context);

        }

        /// <summary>
        /// Resolves the requested position against the offset sign and, for Auto, against the room
        /// in parentRect. Relative passes through unchanged, while Top and Bottom swap when the
        /// offset is negative, so Top with offset -5 returns Bottom.
        /// </summary>
        private TextPosition _relativePosition(TextPosition textPosition, Placement placement, IReadOnlyRectangle point, IRectangle parentRect, double offset, ISize size)
        {
            if (textPosition == TextPosition.Relative)
            {
                return TextPosition.Relative;
            }
            else if (textPosition == TextPosition.Auto)
            {
                // A non-negative offset selects the branch that first tries Bottom, and a negative
                // one the branch that first tries Top; each falls back to the other side when the
                // label would cross parentRect.
                var topTextPosition = offset >= 0;
                if (offset < 0)
                {
                    offset = -offset;
                }
                // The Top and Bottom placements both test the room at topStart.y; Left and Right
                // test from the x centre of the middle rectangle passed in as point.
                IReadOnlyPoint topStart = _pointView._getTopStart();
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                        if (!topTextPosition)
                        {
                            // Example for Auto/Top with offset -5, height 15, topStart.y 100 and
                            // parentRect.bottom 115: 100 + 5 + 15 = 120 > 115, so Bottom is
                            // returned.
                            if (topStart.y + offset + size.height > parentRect.bottom)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (topStart.y - offset - size.height < parentRect.top)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Bottom:
                        if (!topTextPosition)
                        {
                            if (topStart.y - offset - size.height < parentRect.top)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (topStart.y + offset + size.height > parentRect.bottom)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Left:
                        IPoint parentCenter = DrawingFactory.buildPoint(point.left + point.width / 2, point.top + point.height / 2);
                        if (!topTextPosition)
                        {
                            if (parentCenter.x + offset + size.width > parentRect.right)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (parentCenter.x - offset - size.width < parentRect.left)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Right:
                        IPoint parentCenter1 = DrawingFactory.buildPoint(point.left + point.width / 2, point.top + point.height / 2);
                        if (!topTextPosition)
                        {
                            if (parentCenter1.x - offset - size.width < parentRect.left)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (parentCenter1.x + offset + size.width > parentRect.right)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                }
                // A placement outside the cases above leaves Auto, which _layout treats as a
                // non-Top position.
                return TextPosition.Auto;
            }
            else if (textPosition == TextPosition.Top)
            {
                if (offset < 0)
                {
                    return TextPosition.Bottom;
                }
                return TextPosition.Top;
            }
            else
            {
                // This branch covers Bottom and any other value, and returns Bottom unless the
                // offset is negative.
                if (offset < 0)
                {
                    return TextPosition.Top;
                }
                return TextPosition.Bottom;
            }

        }

        /// <summary>
        /// Returns true only when both the top and bottom start points exist; callers treat false
        /// as a point with no label.
        /// </summary>
        private bool _inValidData()
        {
            var pointView = _pointView;
            return (pointView._getTopStart() == null || pointView._getBottomStart() == null) ? false : true;

        }

        public override bool _isVisible()
        {
            return !_inValidData() ? false : base._isVisible();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (!_inValidData())
            {
                return;
            }
            // The plot view supplies both the data labels rectangle and the plot rectangle used
            // below.
            var plotView = _pointView._getPlotView() as ICartesianPlotView;

            var middleRect = _pointView._getMiddleRect() == null ? _DrawingUtility._buildEmptyRectangle() : _pointView._getMiddleRect();

            ISize size = null;
            IRectangle parentRect = null;

            var offset = 0.0;
            TextPosition position;
            Placement relativePosition;

            TextPosition actualPosition;
            position = _position();
            relativePosition = __option.placement;
            // The text is measured against a size of maxWidth by 15, and only the resulting size
            // is kept.
            size = _measure(render, DrawingFactory.buildSize(maxWidth, 15))._size;
            parentRect = plotView._getLayoutView()._dataLabelsRectangle();
            offset = __option.offset;
            // The position is resolved against the plot rectangle, while _layout clamps against
            // the data labels rectangle; offset keeps its sign here so _relativePosition can read
            // it.
            actualPosition = _relativePosition(position, relativePosition, middleRect, plotView._rectangle(), offset, size);
            _layout(render, context, actualPosition, relativePosition, offset, size, parentRect);

        }
    }
}
