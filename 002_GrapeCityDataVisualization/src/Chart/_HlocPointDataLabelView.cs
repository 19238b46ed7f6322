/*
 * Positions the data label of an Hloc point. _layoutContent skips points that lack a high-low
 * segment and measures the text. _correctPosition then settles Auto, Inside or Outside from the
 * offset's sign and the free space. Last, _draw places the text beside the high or low end for
 * vertical placements, or beside the open or close tick for left and right ones. It also stores
 * start and end points taken from the anchor and from the shifted, clamped position.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IHlocPointView
        where TOption : class, IPlotConfigTextOption
    {
        public _HlocPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        { }

        void _draw(IRender render, IRenderContext context, TextPosition textPostion, Placement placement, double offset, ISize sz, IRectangle containerBounds)
        {
            // pos2 becomes the start point, pos the end point and pos3 the center of the text box;
            // all three begin at the center of the point's rectangle.
            var pointRect = this._getRectangle();

            var pos = pointRect.center;
            var pos2 = pointRect.center;
            var pos3 = pointRect.center;

            // Center ignores placement and offset. The box is pushed against the container's right
            // edge, and if it is wider than the container it is shifted so its left edge sits on
            // the container's left. Example: right 500 and width 80 give a center x of 460.
            if (textPostion == TextPosition.Center)
            {
                pos3.x = containerBounds.right - sz.width / 2;

                if (pos3.x + sz.width / 2 > containerBounds.right)
                    pos3.x = containerBounds.right - sz.width / 2;

                if (pos3.x - sz.width / 2 < containerBounds.left)
                    pos3.x = containerBounds.left + sz.width / 2;

                this._startPoint = pos2;
                this._endPoint = pos;

                this._textView()._layout(render, DrawingFactory.buildRectangle(pos3.x - sz.width / 2, pos3.y - sz.height / 2, sz.width, sz.height), context);
                return;
            }

            // s is true only for Outside; any other position is handled like Inside below.
            var s = textPostion == TextPosition.Outside;
            
            // _correctPosition has already used the offset's sign, so only its size matters here.
            if (offset < 0) 
                offset = -offset;

            var highLowStart = _pointView._getHighLowStart();
            var highLowEnd = _pointView._getHighLowEnd();

            if (placement == Placement.Auto ||
                placement ==  Placement.Top ||
                placement == Placement.Bottom)
            {
                // Auto is handled as Top and anchors to the high-low start; Bottom anchors to the
                // high-low end.
                var isTop = placement ==  Placement.Top;

                if (!isTop)
                    isTop = placement == Placement.Auto;

                if (isTop)
                {
                    pos2.y = highLowStart.y;
                    pos.y = highLowStart.y;
                }
                else
                {                
                    pos2.y = highLowEnd.y;
                    pos.y = highLowEnd.y;
                }

                // Top with Outside, or Bottom with Inside, increases y by the offset, keeps the
                // box above the container bottom and makes pos.y the box's top edge. Example:
                // anchor y 100, offset 10 and height 20 give pos.y 110 and a center y of 120.
                if (isTop == s)
                {
                    pos.y += offset;
                    if (pos.y + sz.height > containerBounds.bottom)
                        pos.y = containerBounds.bottom - sz.height;

                    pos3.y = pos.y + sz.height / 2;
                }
                else
                {
                    // Otherwise y decreases by the offset, the box is kept below the container
                    // top, and pos.y marks the box's bottom edge.
                    pos.y -= offset;
                    if (pos.y - sz.height < containerBounds.top)
                        pos.y = containerBounds.top + sz.height;

                    pos3.y = pos.y - sz.height / 2;
                }
            }
            else if (placement == Placement.Left ||
                placement ==  Placement.Right)
            {
                // Right anchors to the rectangle's right side at the close tick's y, and Left to
                // its left side at the open tick's y. When that tick is null, y stays at the
                // rectangle center.
                var isRight = placement == Placement.Right;
                if (isRight)
                {
                    pos2.x = pointRect.right;
                    pos.x = pos2.x;
                    if (_pointView._getCloseStart() != null)
                    {
                        pos2.y = _pointView._getCloseStart().y;
                        pos.y = pos2.y;
                        pos3.y = pos2.y;
                    }
                }
                else
                {
                    pos2.x = pointRect.left;
                    pos.x = pos2.x;
                    if (_pointView._getOpenStart() != null)
                    {
                        pos2.y = _pointView._getOpenStart().y;
                        pos.y = pos2.y;
                        pos3.y = pos2.y;
                    }
                }
                // Outside on the left or Inside on the right increases x, so pos.x is the box's
                // left edge, kept inside the container's right edge.
                if (s != isRight)
                {
                    pos.x += offset;
                    if (pos.x + sz.width > containerBounds.right)
                        pos.x = containerBounds.right - sz.width;

                    pos3.x = pos.x + sz.width / 2;
                }
                else
                {
                    // Otherwise x decreases, and pos.x is the box's right edge, kept inside the
                    // container's left edge.
                    pos.x -= offset;
                    if (pos.x - sz.width < containerBounds.left)
                        pos.x = containerBounds.left + sz.width;

                    pos3.x = pos.x - sz.width / 2;
                }
            }

            // For any other placement, all three points stay at the rectangle center.
            this._startPoint = pos2;
            this._endPoint = pos;

            this._textView()._layout(render, DrawingFactory.buildRectangle(pos3.x - sz.width / 2, pos3.y - sz.height / 2, sz.width, sz.height), context);
            return;
        }

        TextPosition _correctPosition(TextPosition textPosition, Placement placement, IRectangle rect, IRectangle containerBounds,double offset, ISize sz)
        {
            if (textPosition == TextPosition.Center)
            {
                return TextPosition.Center;
            }

            // A negative offset marks the low side. Example for Top: start y 380, offset 10,
            // height 20 and container bottom 400 give 410 > 400, so Inside is returned.
            if (textPosition == TextPosition.Auto)
            {
                var isLow = offset < 0;
                if (offset < 0)
                    offset = -offset;

                // The vertical cases measure from the high-low start, and the horizontal cases
                // from the center x of the label rectangle.
                var hlocStartPoint = _pointView._getHighLowStart();
                var center = rect.center;

                switch (placement)
                {
                    case Placement.Auto:
                    case Placement.Top:
                        if (isLow)
                        {
                            if (hlocStartPoint.y + offset + sz.height > containerBounds.bottom)
                                return TextPosition.Inside;

                            return TextPosition.Outside;
                        }
                        else
                        {
                            if (hlocStartPoint.y - offset - sz.height < containerBounds.top)
                                return TextPosition.Outside;

                            return TextPosition.Inside;
                        }
                    case Placement.Bottom:
                        if (isLow)
                        {
                            if (hlocStartPoint.y - offset - sz.height < containerBounds.top)
                                return TextPosition.Inside;

                            return TextPosition.Outside;
                        }
                        else
                        {
                            if (hlocStartPoint.y + offset + sz.height > containerBounds.bottom)
                                return TextPosition.Outside;

                            return TextPosition.Inside;
                        }
                    case Placement.Left:
                        if (isLow)
                        {
                            if (center.x + offset + sz.width > containerBounds.right)
                                return TextPosition.Inside;

                            return TextPosition.Outside;
                        }
                        else
                        {
                            if (center.x - offset - sz.width < containerBounds.left)
                                return TextPosition.Outside;

                            return TextPosition.Inside;
                        }
                    case Placement.Right:
                        if (isLow)
                        {
                            if (center.x - offset - sz.width < containerBounds.left)
                                return TextPosition.Inside;

                            return TextPosition.Outside;
                        }
                        else
                        {
                            if (center.x + offset + sz.width > containerBounds.right)
                                return TextPosition.Outside;

                            return TextPosition.Inside;
                        }
                }

                // A placement outside the switch keeps Auto, which _draw then handles as not
                // Outside.
                return TextPosition.Auto;                
            }

            // An explicit Outside, or any remaining position treated as Inside, is flipped when
            // the offset is negative.
            if (textPosition == TextPosition.Outside)
            {
                if (offset < 0)
                    return TextPosition.Inside;

                return TextPosition.Outside;
            }

            if (offset < 0)
                return TextPosition.Outside;

            return TextPosition.Inside;
        }

        bool _hasLabel()
        {
            // A label exists only when the point view has both ends of its high-low segment.
            var viewHighLowStart = this._pointView;
            var start = viewHighLowStart._getHighLowStart();
            var end = viewHighLowStart._getHighLowEnd();

            return start != null && end != null;
        }

        public override bool _isVisible()
        {
            // Points without that segment stay hidden, whatever the base visibility reports.
            if (!this._hasLabel())
                return false;

            return base._isVisible();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (!this._hasLabel())
                return;

            var pointViewPlot = _pointView._getPlotView() as ICartesianPlotView;

            // _draw clamps to the layout's data-labels rectangle, while the Auto fit test uses the
            // plot's own rectangle.
            var containerBounds = pointViewPlot._getLayoutView()._dataLabelsRectangle();
            // The text is measured against the label's maxWidth with a height of 30.
            var sz = this._measure(render, DrawingFactory.buildSize(this.maxWidth, 30))._size;

            var placement = this.__option.placement;
            var textPosition = this._position();

            // The incoming rectangle is replaced by the label's own rectangle before use.
            rectangle = _getRectangle();

            var offset = this.__option.offset;
            // The signed offset goes in here, where it can flip the side, before _draw discards
            // its sign.
            var newPostion = this._correctPosition(textPosition, placement, rectangle, pointViewPlot._rectangle(), offset, sz);

            this._draw(render, context, newPostion, placement, offset, sz, containerBounds);
        }
    }
}
