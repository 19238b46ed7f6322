/*
 * Places the data label of one HLOC point within the plot. _layoutContent skips points lacking a
 * high or low endpoint and measures the text. _updatePosition then folds the offset sign and the
 * available room into a concrete inBase, outEnd or inCenter choice. _updateLayout places the
 * anchor and the label from the high/low or open/close ticks, clamping to the data-label area.
 * _isVisible uses the same high/low check, so such labels are neither shown nor laid out.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// HLOC 数据点标签视图
    /// </summary>
    /// <typeparam name="TPointView"></typeparam>
    /// <typeparam name="TOption"></typeparam>
    public class _HlocPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IHlocPointView
        where TOption : class, IPlotConfigTextOption
    {
        /// <summary>
        /// HLOC 数据点标签视图
        /// </summary>
        /// <param name="ownerView"></param>
        /// <param name="content"></param>
        /// <param name="option"></param>
        public _HlocPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {

        }

        /// <summary>
        /// Computes three points from the point's bounding rectangle: startPoint on the bar,
        /// centerPoint pushed away by offset, and labelPoint as the label's centre. targetPosition
        /// must already be resolved, because auto is handled here the same as outEnd.
        /// </summary>
        private void _updateLayout(IRender render, IRenderContext context, TextPosition targetPosition, Placement placement, double offset, ISize size, IRectangle plotRectangle)
        {
            IReadOnlyPoint highLowStart = null;
            IReadOnlyPoint highLowEnd = null;
            IPoint startPoint;
            IPoint centerPoint;
            IPoint labelPoint;

            var position = _getRectangle();
            highLowStart = _pointView._getHighLowStart();
            highLowEnd = _pointView._getHighLowEnd();
            centerPoint = position.center;
            startPoint = position.center;
            labelPoint = position.center;
            // inCenter leaves y at the rectangle centre and only pulls x back inside the plot;
            // e.g. right edge 500, width 40 and centre x 490 give 490+20>500, so x becomes 480.
            if (targetPosition == TextPosition.inCenter)
            {
                if (labelPoint.x + size.width / 2 > plotRectangle.right)
                {
                    labelPoint.x = plotRectangle.right - size.width / 2;
                }
                else if (labelPoint.x - size.width / 2 < plotRectangle.left)
                {
                    labelPoint.x = plotRectangle.left + size.width / 2;
                }
            }
            else
            {
                // Only inBase flips the direction, so the offset sign is dropped here;
                // _updatePosition has already turned a negative offset into the opposite position.
                bool isInverseaway = targetPosition == TextPosition.inBase;
                if (offset < 0)
                {
                    offset = -offset;
                }
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                    case Placement.Bottom:
                        {
                            // Auto behaves as Top and anchors at the high/low start, while Bottom
                            // anchors at the high/low end.
                            bool isTopLeft = placement == Placement.Top || placement == Placement.Auto;
                            if (isTopLeft)
                            {
                                startPoint.y = highLowStart.y;
                                centerPoint.y = highLowStart.y;
                            }
                            else
                            {
                                startPoint.y = highLowEnd.y;
                                centerPoint.y = highLowEnd.y;
                            }
                            // Top with inBase or Bottom with outEnd moves toward the plot's bottom
                            // edge, and the other pairs move toward the top; the label box then
                            // lies beyond centerPoint on that side.
                            if (isTopLeft == isInverseaway)
                            {
                                centerPoint.y += offset;
                                if (centerPoint.y + size.height > plotRectangle.bottom)
                                {
                                    // The clamp keeps the whole box inside: e.g. bottom 300,
                                    // height 20, anchor y 290 and offset 5 give 295, and 315>300,
                                    // so y becomes 280 and the label centre 290, a box from 280 to
                                    // 300.
                                    centerPoint.y = plotRectangle.bottom - size.height;
                                }
                                labelPoint.y = centerPoint.y + size.height / 2;
                            }
                            else
                            {
                                centerPoint.y -= offset;
                                if (centerPoint.y - size.height < plotRectangle.top)
                                {
                                    centerPoint.y = plotRectangle.top + size.height;
                                }
                                labelPoint.y = centerPoint.y - size.height / 2;
                            }
                        }
                        break;
                    case Placement.Left:
                    case Placement.Right:
                        {
                            bool isLeft = placement == Placement.Left;
                            if (isLeft)
                            {
                                // Left anchors at the rectangle's left edge and, when an open tick
                                // exists, at its y; otherwise y stays at the rectangle centre.
                                startPoint.x = position.left;
                                centerPoint.x = startPoint.x;
                                if (_pointView._getOpenStart() != null)
                                {
                                    startPoint.y = _pointView._getOpenStart().y;
                                    centerPoint.y = startPoint.y;
                                    labelPoint.y = startPoint.y;
                                }
                            }
                            else
                            {
                                // Right mirrors this with the right edge and the close tick.
                                startPoint.x = position.right;
                                centerPoint.x = startPoint.x;
                                if (_pointView._getCloseStart() != null)
                                {
                                    startPoint.y = _pointView._getCloseStart().y;
                                    centerPoint.y = startPoint.y;
                                    labelPoint.y = startPoint.y;
                                }
                            }

                            // Left with inBase or Right with outEnd moves toward the right edge,
                            // clamped so the label's full width stays inside.
                            if (isLeft == isInverseaway)
                            {
                                centerPoint.x += offset;
                                if (centerPoint.x + size.width > plotRectangle.right)
                                {
                                    centerPoint.x = plotRectangle.right - size.width;
                                }
                                labelPoint.x = centerPoint.x + size.width / 2;
                            }
                            else
                            {
                                centerPoint.x -= offset;
                                if (centerPoint.x - size.width < plotRectangle.left)
                                {
                                    centerPoint.x = plotRectangle.left + size.width;
                                }
                                labelPoint.x = centerPoint.x - size.width / 2;
                            }
                        }
                        break;
                }
            }
            // The anchor on the bar and the offset point are kept as _startPoint and _endPoint,
            // and the text is laid out in a box of the measured size centred on labelPoint.
            _startPoint = startPoint;
            _endPoint = centerPoint;
            _textView()._layout(render, DrawingFactory.buildRectangle(labelPoint.x - size.width / 2, labelPoint.y - size.height / 2, size.width, size.height), context);
        }

        /// <summary>
        /// Resolves the requested position into the one to draw: inCenter stays, an explicit inBase
        /// or outEnd swaps when offset is negative, and auto picks a side by the room left.
        /// </summary>
        private TextPosition _updatePosition(TextPosition position, Placement placement, IRectangle itemPosition, IRectangle plotPosition, double offset, ISize size)
        {
            if (position == TextPosition.inCenter)
            {
                return TextPosition.inCenter;
            }
            if (position == TextPosition.auto)
            {
                // For auto, a negative offset makes the inward side the default, and the chosen
                // side flips when the label would pass the plot edge.
                bool isInverseaway = offset < 0;
                if (offset < 0)
                {
                    offset = -offset;
                }
                var highLowStart = _pointView._getHighLowStart();
                var itemCenter = itemPosition.center;
                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                        {
                            if (isInverseaway)
                            {
                                return highLowStart.y + offset + size.height > plotPosition.bottom ? TextPosition.outEnd : TextPosition.inBase;
                            }
                            // Example for Top: plot top 0, high/low start y 10, offset 5 and
                            // height 12 give 10-5-12=-7<0, so the label goes inBase instead of
                            // outEnd.
                            return highLowStart.y - offset - size.height < plotPosition.top ? TextPosition.inBase : TextPosition.outEnd;
                        }
                    case Placement.Bottom:
                        {
                            if (isInverseaway)
                            {
                                return highLowStart.y - offset - size.height < plotPosition.top ? TextPosition.outEnd : TextPosition.inBase;
                            }
                            return highLowStart.y + offset + size.height > plotPosition.bottom ? TextPosition.inBase : TextPosition.outEnd;
                        }
                    // Left and Right test from the rectangle's centre x rather than a tick, using
                    // the label width.
                    case Placement.Left:
                        {
                            if (isInverseaway)
                            {
                                return itemCenter.x + offset + size.width > plotPosition.right ? TextPosition.outEnd : TextPosition.inBase;
                            }
                            return itemCenter.x - offset - size.width < plotPosition.left ? TextPosition.inBase : TextPosition.outEnd;
                        }
                    case Placement.Right:
                        {
                            if (isInverseaway)
                            {
                                return itemCenter.x - offset - size.width < plotPosition.left ? TextPosition.outEnd : TextPosition.inBase;
                            }
                            return itemCenter.x + offset + size.width > plotPosition.right ? TextPosition.inBase : TextPosition.outEnd;
                        }
                }
                // Reached only for a placement outside the cases above; _updateLayout then treats
                // auto as outEnd, and its switch leaves all three points at the rectangle centre.
                return TextPosition.auto;
            }
            // Explicit positions: a negative offset swaps inBase and outEnd, so offset -5 with
            // inBase draws outEnd at distance 5.
            if (position == TextPosition.inBase)
            {
                if (offset >= 0)
                {
                    return TextPosition.inBase;
                }
                else
                {
                    return TextPosition.outEnd;
                }
            }
            else
            {
                if (offset >= 0)
                {
                    return TextPosition.outEnd;
                }
                else
                {
                    return TextPosition.inBase;
                }
            }
        }

        /// <summary>
        /// True only when both high/low tick ends exist; labels of points without them are hidden
        /// and skip layout.
        /// </summary>
        private bool _hasLowHighValue()
        {
            var view = _pointView;
            var start = view._getHighLowStart();
            var end = view._getHighLowEnd();
            return start != null && end != null;
        }

        /// <summary>
        /// 是否可见
        /// </summary>
        /// <returns></returns>
        public override bool _isVisible()
        {
            if (!_hasLowHighValue())
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// 布局内容
        /// </summary>
        /// <param name="render"></param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (!_hasLowHighValue())
            {
                return;
            }
            var plotView = _pointView._getPlotView() as ICartesianPlotView;
            // The incoming rectangle is replaced by this label's own rectangle from _getRectangle.
            rectangle = _getRectangle();
            // Clamping in _updateLayout uses the data-labels rectangle, while _updatePosition
            // judges room against the plot view's rectangle.
            var plotRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            // Text is measured against maxWidth with unbounded height, and this size drives both
            // the position choice and the clamping.
            var size = _measure(render, DrawingFactory.buildSize(maxWidth, double.MaxValue))._size;
            var offset = _option.offset;
            var position = _position();
            var placement = _option.placement;
            position = _updatePosition(position, placement, rectangle, plotView._rectangle(), offset, size);
            _updateLayout(render, context, position, placement, offset, size, plotRectangle);
        }
    }
}
