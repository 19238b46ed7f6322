/*
 * Shared layout for data labels of rectangular points on XY cartesian charts. A side is derived
 * from the placement option, or for Auto from the value's sign, axis reversal and axis swap. Auto
 * text position turns Inside when an outside label would cross the plot rectangle. The box is then
 * placed at the chosen edge of the point's rectangle, offset and clamped to the data-label
 * rectangle. The leader line ends are stored for drawing. Subclasses can override the side choice
 * and the layout.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The type constraint ensures every point view supplies both cartesian data (sign, reversal,
    /// plot view) and a rectangle to anchor against.
    /// </summary>
    public abstract class _XyCartesianPointDataLabelView<TPointView> : _BaseCartesianPointDataLabelView<TPointView>
    where TPointView : ICartesianPointView, IRectangleView
    {
        public _XyCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }

        /// <summary>
        /// Maps text position and placement to a side. Center text always gives None. Auto picks
        /// the side from sign and reversal, turned horizontal when axes are swapped. Example: a
        /// positive, non-reversed value on unswapped axes gives Bottom, and a negative one gives
        /// Top.
        /// </summary>
        protected virtual Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
        {
            if (textPosition == TextPosition.Center)
                return Position.None;
            if (textPlacement == Placement.Auto)
            {
                var plotView = _pointView._getPlotView() as ICartesianPlotView;
                bool isPositive = _pointView._isPositive();
                bool reversed = _pointView._reversed();
                if (plotView._isSwapedAxes())
                {
                    if (isPositive)
                    {
                        if (reversed)
                        {
                            return Position.Left;
                        }
                        return Position.Right;
                    }
                    else
                    {
                        if (reversed)
                        {
                            return Position.Right;
                        }
                        return Position.Left;
                    }
                }
                else
                {
                    if (isPositive)
                    {
                        if (reversed)
                        {
                            return Position.Top;
                        }
                        return Position.Bottom;
                    }
                    else
                    {
                        if (reversed)
                        {
                            return Position.Bottom;
                        }
                        return Position.Top;
                    }
                }
            }
            else
            {
                // Explicit placements map one to one; any other placement value gives None, which
                // later centers the label.
                switch (textPlacement)
                {
                    case Placement.Left:
                        return Position.Left;
                    case Placement.Right:
                        return Position.Right;
                    case Placement.Top:
                        return Position.Top;
                    case Placement.Bottom:
                        return Position.Bottom;
                    default:
                        return Position.None;
                }
            }
        }

        /// <summary>
        /// Chooses Inside when an outside label on the given side would cross `layoutRectangle`,
        /// otherwise Outside. Example (Bottom): a top of 30, offset 5 and height 31 give -6; with
        /// the layout top at 0 this is less, so the result is Inside.
        /// </summary>
        protected TextPosition _calculateAutoTextPosition(Position position, ISize labelSize, IRectangle layoutRectangle, double offset)
        {
            var pointRect = _getRectangle();
            switch (position)
            {
                case Position.Bottom:
                    if ((pointRect.top - offset - labelSize.height) < layoutRectangle.top)
                    {
                        return TextPosition.Inside;
                    }
                    break;
                // Top side: an outside label hangs below the bottom edge, so the test is against
                // the layout's bottom.
                case Position.Top:
                    if ((pointRect.bottom + offset + labelSize.height) > layoutRectangle.bottom)
                    {
                        return TextPosition.Inside;
                    }
                    break;
                case Position.Left:
                    if ((pointRect.left - offset - labelSize.width) < layoutRectangle.left)
                    {
                        return TextPosition.Inside;
                    }
                    break;
                // Right side: an outside label extends past the right edge, so the test is against
                // the layout's right.
                case Position.Right:
                    if ((pointRect.right + offset + labelSize.width) > layoutRectangle.right)
                    {
                        return TextPosition.Inside;
                    }
                    break;
                // With no side, nothing is tested and the result is Outside.
                default:
                    break;
            }
            return TextPosition.Outside;
        }

        /// <summary>
        /// Lays out the label for bar-like points. The `rectangle` argument is replaced by the
        /// point's own rectangle. The side and text position decide the anchor edge, offset
        /// direction and clamping, and the leader line ends are stored last.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plotView = _pointView._getPlotView();
            var textPosition = _position();
            var placement = __option.placement;
            var position = _calculatePosition(textPosition, placement);
            IRectangle maxRect = plotView._getLayoutView()._dataLabelsRectangle();
            rectangle = _getRectangle();
            // The text is measured once against `maxWidth`; every branch below sizes its box from
            // this result.
            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 31))._size;
            double offset = this.__option.offset;
            var center = rectangle.center.clone();
            // Auto resolution uses the plot rectangle, while the clamping below uses the
            // data-label rectangle.
            if (textPosition == TextPosition.Auto)
            {
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), offset);
            }
            IPoint endPoint = null;
            // Bottom side anchors at the rectangle's top edge: Inside moves down into the
            // rectangle, and Outside moves up with the box sitting above the end point.
            if (position == Position.Bottom)
            {
                center.y = rectangle.top;
                endPoint = center.clone();
                if (textPosition == TextPosition.Inside)
                {
                    endPoint.y += offset;
                    // Keeps the box above `maxRect.bottom`. Example: y 90, height 31 and bottom
                    // 110 give 121 > 110, so y becomes 79. The leader line end moves with it.
                    if ((endPoint.y + textSize.height) > maxRect.bottom)
                    {
                        endPoint.y = maxRect.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                }
                else
                {
                    endPoint.y -= offset;
                    if ((endPoint.y - textSize.height) < maxRect.top)
                    {
                        endPoint.y = maxRect.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Top)
            {
                // Top side anchors at the bottom edge: Inside moves up into the rectangle, and
                // Outside moves down below it.
                center.y = rectangle.bottom;
                endPoint = center.clone();
                if (textPosition == TextPosition.Inside)
                {
                    endPoint.y -= offset;
                    if ((endPoint.y - textSize.height) < maxRect.top)
                    {
                        endPoint.y = maxRect.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                }
                else
                {
                    endPoint.y += offset;
                    if ((endPoint.y + textSize.height) > maxRect.bottom)
                    {
                        endPoint.y = maxRect.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Left)
            {
                // Left side anchors at the left edge: Inside grows rightward into the rectangle,
                // Outside leftward away from it.
                center.x = rectangle.left;
                endPoint = center.clone();
                if (textPosition == TextPosition.Inside)
                {
                    endPoint.x += offset;
                    if ((endPoint.x + textSize.width) > maxRect.right)
                    {
                        endPoint.x = maxRect.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    endPoint.x -= offset;
                    if ((endPoint.x - textSize.width) < maxRect.left)
                    {
                        endPoint.x = maxRect.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Right)
            {
                // Right side anchors at the right edge: Inside grows leftward, Outside rightward.
                center.x = rectangle.right;
                endPoint = center.clone();
                if (textPosition == TextPosition.Inside)
                {
                    endPoint.x -= offset;
                    if ((endPoint.x - textSize.width) < maxRect.left)
                    {
                        endPoint.x = maxRect.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    endPoint.x += offset;
                    if ((endPoint.x + textSize.width) > maxRect.right)
                    {
                        endPoint.x = maxRect.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }
            else
            {
                // No side: the box is centered on the rectangle and nudged only horizontally to
                // fit `maxRect`; the end point stays at the center.
                endPoint = center.clone();
                if ((endPoint.x + textSize.width / 2) > maxRect.right)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(maxRect.right - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else if ((endPoint.x - textSize.width / 2) < maxRect.left)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(maxRect.left, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }
            // Center line position starts at the rectangle's middle; otherwise the line starts at
            // the edge point that `center` was moved to.
            if (this._linePosition() == LinePosition.Center)
            {
                this._startPoint = rectangle.center;
            }
            else
            {
                this._startPoint = center;
            }
            this._endPoint = endPoint;
        }
    }
}
