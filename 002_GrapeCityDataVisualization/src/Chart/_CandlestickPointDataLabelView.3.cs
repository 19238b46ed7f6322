/*
 * Places the data label of one candlestick point. _layoutContent measures the label, and
 * _getTextPosition turns the requested text position and the sign of the offset into a concrete
 * Top, Bottom or Outside. _setTextViewRectangle then computes the start and end of the connector
 * line and a label rectangle kept inside the data-labels rectangle, stores the two points and lays
 * out the text view there. Points that lack a top or bottom start are skipped by layout and
 * reported invisible by _isVisible.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ICandlestickPointView where TOption : class, IPlotConfigTextOption
    {
        public _CandlestickPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// Expects textPosition already resolved by _getTextPosition, so Auto never reaches the
        /// vertical and horizontal branches with its own meaning; there it is simply treated as not
        /// Top.
        /// </summary>
        private void _setTextViewRectangle(IRender render, IRenderContext context, TextPosition textPosition, Placement percentPlacement, double percentOffset, ISize size, IRectangle xyPlotRect)
        {
            var pointView = _pointView;
            // Uses an empty rectangle in place of a missing middle rectangle, so the width used by
            // the Left and Right branches can be read without a null check.
            var middleRect = pointView._getMiddleRect() == null ? _DrawingUtility._buildEmptyRectangle() : pointView._getMiddleRect();

            var topStart = pointView._getTopStart();
            var bottomStart = pointView._getBottomStart();
            var topEnd = pointView._getTopEnd();
            var bottomEnd = pointView._getBottomEnd();

            // The anchor is the midpoint of the top and bottom end points. Start, end and label
            // positions all begin there, and only the coordinate on the placement's axis is moved
            // below.
            var center = DrawingFactory.buildPoint((topEnd.x + bottomEnd.x) / 2, (topEnd.y + bottomEnd.y) / 2);
            var endPoint = center.clone();
            var startPoint = center.clone();
            var labelPosition = center.clone();

            if (textPosition != TextPosition.Outside)
            {
                var isTextPositionTop = textPosition == TextPosition.Top;
                // Only the offset's size matters here, because _getTextPosition has already used
                // its sign to flip Top and Bottom.
                if (percentOffset < 0)
                {
                    percentOffset = -percentOffset;
                }
                switch (percentPlacement)
                {
                    case Placement.Auto:
                    case Placement.Bottom:
                    case Placement.Top:
                        // Auto and Bottom anchor the line at the top start's y, and Top anchors it
                        // at the bottom start's y.
                        var isPlacementAutoOrBottom = percentPlacement == Placement.Auto || percentPlacement == Placement.Bottom;
                        if (isPlacementAutoOrBottom)
                        {
                            startPoint.y = topStart.y;
                            endPoint.y = topStart.y;
                        }
                        else
                        {
                            startPoint.y = bottomStart.y;
                            endPoint.y = bottomStart.y;
                        }

                        // When both flags are true or both are false, the label moves down, toward
                        // larger y. Example: anchor y 100, offset 10, label height 20 and plot
                        // bottom 200 give end y 110 and a label center at 120. With a plot bottom
                        // of 125, end y is clamped to 105 and the center to 115.
                        if (isPlacementAutoOrBottom == isTextPositionTop)
                        {
                            endPoint.y += percentOffset;
                            if (endPoint.y + size.height > xyPlotRect.bottom)
                            {
                                endPoint.y = xyPlotRect.bottom - size.height;
                            }
                            labelPosition.y = endPoint.y + size.height / 2;
                        }
                        else
                        {
                            // Moves the label up instead. The clamp keeps end y minus the label
                            // height at or below the plot top, and the label center sits half a
                            // height above the end point.
                            endPoint.y -= percentOffset;
                            if (endPoint.y - size.height < xyPlotRect.top)
                            {
                                endPoint.y = xyPlotRect.top + size.height;
                            }
                            labelPosition.y = endPoint.y - size.height / 2;
                        }
                        break;
                    case Placement.Left:
                    case Placement.Right:
                        // Left and Right start the line at the matching side edge of the middle
                        // rectangle, half its width from the center, while y stays at the center.
                        var isPlacementLeft = percentPlacement == Placement.Left;
                        if (isPlacementLeft)
                        {
                            startPoint.x = center.x - middleRect.width / 2;
                            endPoint.x = startPoint.x;
                        }
                        else
                        {
                            startPoint.x = center.x + middleRect.width / 2;
                            endPoint.x = startPoint.x;
                        }
                        // Top with Left, or not Top with Right, pushes the label rightward.
                        // Example: edge x 50, offset 8, width 40 and plot right 300 give end x 58
                        // and a label center at 78, with clamping so that end x plus the width
                        // does not pass the right edge.
                        if (isTextPositionTop == isPlacementLeft)
                        {
                            endPoint.x += percentOffset;
                            if (endPoint.x + size.width > xyPlotRect.right)
                            {
                                endPoint.x = xyPlotRect.right - size.width;
                            }
                            labelPosition.x = endPoint.x + size.width / 2;
                        }
                        else
                        {
                            endPoint.x -= percentOffset;
                            if (endPoint.x - size.width < xyPlotRect.left)
                            {
                                endPoint.x = xyPlotRect.left + size.width;
                            }
                            labelPosition.x = endPoint.x - size.width / 2;
                        }
                        break;
                }
            }
            else
            {
                // An Outside label stays centered on the anchor and is only shifted horizontally
                // to fit. The start and end points stay on the anchor, so the connector has zero
                // length.
                if (labelPosition.x + size.width / 2 > xyPlotRect.right)
                {
                    labelPosition.x = xyPlotRect.right - size.width / 2;
                }
                else if (labelPosition.x - size.width / 2 < xyPlotRect.left)
                {
                    labelPosition.x = xyPlotRect.left + size.width / 2;
                }
            }

            // Both points are kept on the view; the existing comment describes them as the ends of
            // the connector line that must be set before the text is laid out.
            _startPoint = startPoint;
            _endPoint = endPoint;

            //确定线的起始点后，开始布局
            _textView()._layout(render, DrawingFactory.buildRectangle(labelPosition.x - size.width / 2, labelPosition.y - size.height / 2, size.width, size.height), context);
        }

        /// <summary>
        /// Resolves the final side for the label. Outside passes through unchanged. Auto checks
        /// whether the label fits inside the plot rectangle on the side the offset sign asks for
        /// and falls back to the other side. An explicit Top or Bottom is swapped when the offset
        /// is negative.
        /// </summary>
        private TextPosition _getTextPosition(TextPosition textPosition, Placement percentPlacement, IReadOnlyRectangle middleRect, IRectangle xyPlotRect, double percentOffset, ISize size)
        {
            if (textPosition == TextPosition.Outside)
            {
                return TextPosition.Outside;
            }
            if (textPosition == TextPosition.Auto)
            {
                // A negative offset marks the low case, which reverses which side is tried first;
                // after that, only the offset's size is used in the fit checks.
                var isPlacementLow = percentOffset < 0;
                if (isPlacementLow)
                {
                    percentOffset = -percentOffset;
                }
                var pointView = _pointView;
                // The vertical checks always measure from the top start, even for Bottom
                // placement.
                var top = pointView._getTopStart();
                var center = DrawingFactory.buildPoint(middleRect.left + middleRect.width / 2, middleRect.top + middleRect.height / 2);
                switch (percentPlacement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                        if (isPlacementLow)
                        {
                            if (top.y + percentOffset + size.height > xyPlotRect.bottom)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        // Example: top y 30, offset 10, height 25 and plot top 0 give 30 - 10 - 25
                        // = -5, which is above the plot top, so Top is chosen because Bottom would
                        // not fit.
                        if (top.y - percentOffset - size.height < xyPlotRect.top)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Bottom:
                        if (isPlacementLow)
                        {
                            if (top.y - percentOffset - size.height < xyPlotRect.top)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (top.y + percentOffset + size.height > xyPlotRect.bottom)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Left:
                        if (isPlacementLow)
                        {
                            if (center.x + percentOffset + size.width > xyPlotRect.right)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (center.x - percentOffset - size.width < xyPlotRect.left)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                    case Placement.Right:
                        if (isPlacementLow)
                        {
                            if (center.x - percentOffset - size.width < xyPlotRect.left)
                            {
                                return TextPosition.Bottom;
                            }
                            return TextPosition.Top;
                        }
                        if (center.x + percentOffset + size.width > xyPlotRect.right)
                        {
                            return TextPosition.Top;
                        }
                        return TextPosition.Bottom;
                }
                // Reached only when the placement matches none of the cases above, and in that
                // case Auto is returned as it is.
                return TextPosition.Auto;
            }
            if (textPosition == TextPosition.Top)
            {
                if (percentOffset < 0)
                {
                    return TextPosition.Bottom;
                }
                return TextPosition.Top;
            }
            // Any remaining value, Bottom in practice, becomes Top for a negative offset and stays
            // Bottom otherwise.
            if (percentOffset < 0)
            {
                return TextPosition.Top;
            }
            return TextPosition.Bottom;
        }

        /// <summary>
        /// A label needs both the top start and the bottom start of the point; the end points are
        /// not checked here.
        /// </summary>
        private bool _hasValidPoints()
        {
            var pointView = _pointView;
            var top = pointView._getTopStart();
            var bottom = pointView._getBottomStart();

            if (top != null && bottom != null)
            {
                return true;
            }
            return false;
        }

        public override bool _isVisible()
        {
            if (!_hasValidPoints())
            {
                return false;
            }
            return base._isVisible();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Returns without laying out the text view when the point has no usable top or bottom
            // start.
            if (!_hasValidPoints())
            {
                return;
            }

            ICartesianPlotView plotView = _pointView._getPlotView() as ICartesianPlotView;
            IRectangle xyPlotRect;
            var middleRect = _pointView._getMiddleRect() == null ? _DrawingUtility._buildEmptyRectangle() : _pointView._getMiddleRect();
            var anchorOffset = _option.offset;
            var anchor = _position();
            // Measures the label with maxWidth as the width limit and 15 as the height hint, and
            // only the resulting size is used.
            var size = _measure(render, DrawingFactory.buildSize(maxWidth, 15))._size;

            var autoPlacement = _option.placement;

            // The side is chosen against the plot view's own rectangle, while the positions below
            // are clamped to the separate data-labels rectangle.
            TextPosition textPosition = _getTextPosition(anchor, autoPlacement, middleRect, plotView._rectangle(), anchorOffset, size);

            xyPlotRect = plotView._getLayoutView()._dataLabelsRectangle();

            this._setTextViewRectangle(render, context, textPosition, autoPlacement, anchorOffset, size, xyPlotRect);
        }
    }
}
