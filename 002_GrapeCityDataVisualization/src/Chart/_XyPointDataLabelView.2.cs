/*
 * Lays out the data label of an x-y point whose shape has a bounding rectangle. The option's
 * placement and the label's text position are mapped to a side of the shape. When no text position
 * is set, _calculateAutoTextPosition picks Inside or Outside by testing whether the label fits
 * past that side within the plot rectangle. _layoutContent then anchors at the chosen edge, moves
 * the anchor by the option offset, clamps it to the plot's data-label rectangle and lays out the
 * text view around it. Finally it stores the leader line ends in _startPoint and _endPoint.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XyPointDataLabelView<TPointView> : _BaseDataPointLabelView<TPointView> where TPointView : IPointView, IBoundingRectangle
    {
        public _XyPointDataLabelView(TPointView ownerView, IDataLabelContent content, IPlotConfigTextOption option)
            : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// Center text position always yields Position.None so the label sits on the shape centre;
        /// otherwise each of the four placements maps to the matching side, and any other
        /// placement, such as Auto, falls through to None.
        /// </summary>
        protected virtual Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
        {
            switch (textPosition)
            {
                case TextPosition.Center:
                    return Position.None;
            }
            switch (textPlacement)
            {
                case Placement.Top:
                    return Position.Top;
                case Placement.Bottom:
                    return Position.Bottom;
                case Placement.Left:
                    return Position.Left;
                case Placement.Right:
                    return Position.Right;
            }

            return Position.None;
        }

        /// <summary>
        /// Returns Outside when the label, pushed offset past the given side of the shape, would
        /// cross that side of layoutRectangle, else Inside; for Position.None it is always Inside.
        /// Example: rect.top 20, offset 5 and height 12 give 3, which is above a layout top of 10,
        /// so Outside.
        /// </summary>
        protected TextPosition _calculateAutoTextPosition(Position position, ISize labelSize, IRectangle layoutRectangle, double offset)
        {
            var rect = _getRectangle();

            if (position == Position.Top)
            {
                if (rect.top - offset - labelSize.height < layoutRectangle.top)
                {
                    return TextPosition.Outside;
                }
            }
            else if (position == Position.Bottom)
            {
                if (rect.bottom + offset + labelSize.height > layoutRectangle.bottom)
                {
                    return TextPosition.Outside;
                }
            }
            else if (position == Position.Left)
            {
                if (rect.left - offset - labelSize.width < layoutRectangle.left)
                {
                    return TextPosition.Outside;
                }
            }
            else if (position == Position.Right)
            {
                if (rect.right + offset + labelSize.width > layoutRectangle.right)
                {
                    return TextPosition.Outside;
                }
            }
            return TextPosition.Inside;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var plotView = _pointView._getPlotView();

            // Position is derived from the text position exactly as returned, before an unset
            // value is replaced by the automatic Inside/Outside choice below.
            var textPosition = _position();
            var placement = __option.placement;
            var position = _calculatePosition(textPosition, placement);

            // The incoming rectangle is replaced by the point's bounding rectangle, or an empty
            // one when the point has none.
            rectangle = _getRectangle();
            var constrainRect = plotView._getLayoutView()._dataLabelsRectangle();

            // The text is measured against maxWidth with zero height; only the resulting size is
            // used for placement.
            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 0d))._size;

            var location = rectangle.center.clone();
            IPoint p3 = null;

            // An unset text position is resolved against the whole plot rectangle, while the
            // clamping below uses the data-label rectangle.
            if (textPosition == default)
            {
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), __option.offset);
            }

            // Top anchors at the top edge: Outside lays the box starting offset below that edge,
            // Inside lays it ending offset above it.
            if (position == Position.Top)
            {
                location.y = rectangle.top;

                p3 = location.clone();

                if (textPosition == TextPosition.Outside)
                {
                    p3.y += __option.offset;
                    // Clamping keeps the whole box inside constrainRect, and p3 moves with it so
                    // the leader line ends at the shifted box.
                    if (p3.y + textSize.height > constrainRect.bottom)
                    {
                        p3.y = constrainRect.bottom - textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y, textSize.width, textSize.height), context);
                }
                else
                {
                    p3.y -= __option.offset;
                    // Example: top 30, offset 4 and height 14 give p3.y 26 and a box from 12 to
                    // 26; with a constraint top of 20, p3.y becomes 34 and the box runs 20 to 34.
                    if (p3.y - textSize.height < constrainRect.top)
                    {
                        p3.y = constrainRect.top + textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y - textSize.height, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Bottom)
            {
                // Bottom mirrors Top from the bottom edge: Outside puts the box ending offset
                // above the edge, Inside starts it offset below.
                location.y = rectangle.bottom;
                p3 = location.clone();

                if (textPosition == TextPosition.Outside)
                {
                    p3.y -= __option.offset;
                    if (p3.y - textSize.height < constrainRect.top)
                    {
                        p3.y = constrainRect.top + textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y - textSize.height, textSize.width, textSize.height), context);
                }
                else
                {
                    p3.y += __option.offset;
                    if (p3.y + textSize.height > constrainRect.bottom)
                    {
                        p3.y = constrainRect.bottom - textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Left)
            {
                // Left anchors at the left edge with the box vertically centred on it; Outside
                // starts the box offset to the right, Inside ends it offset to the left.
                location.x = rectangle.left;

                p3 = location.clone();
                if (textPosition == TextPosition.Outside)
                {
                    p3.x += __option.offset;
                    if (p3.x + textSize.width > constrainRect.right)
                    {
                        p3.x = constrainRect.right - textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    p3.x -= __option.offset;
                    if (p3.x - textSize.width < constrainRect.left)
                    {
                        p3.x = constrainRect.left + textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Right)
            {
                // Right mirrors Left from the right edge: Outside extends leftwards from the
                // anchor, Inside rightwards.
                location.x = rectangle.right;

                p3 = location.clone();
                if (textPosition == TextPosition.Outside)
                {
                    p3.x -= __option.offset;
                    if (p3.x - textSize.width < constrainRect.left)
                    {
                        p3.x = constrainRect.left + textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    p3.x += __option.offset;
                    if (p3.x + textSize.width > constrainRect.right)
                    {
                        p3.x = constrainRect.right - textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }
            else
            {
                // With no side, the box is centred on the shape centre and only shifted
                // horizontally, flush with whichever side of constrainRect it would cross;
                // vertical overflow is not adjusted and p3 stays at the centre.
                p3 = location.clone();
                if (p3.x + textSize.width / 2 > constrainRect.right)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(constrainRect.right - textSize.width, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else if (p3.x - textSize.width / 2 < constrainRect.left)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(constrainRect.left, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
            }

            // A Center leader line starts at the shape centre; otherwise it starts at the shape
            // edge used for placement.
            if (_linePosition() == LinePosition.Center)
            {
                _startPoint = rectangle.center;
            }
            else
            {
                // location was moved to the anchor edge in the side branches, but still holds the
                // centre when position is None.
                _startPoint = location;
            }

            // p3 is the offset and clamped anchor, the midpoint of the box side nearest the anchor
            // edge, or the unshifted centre when no side applies.
            _endPoint = p3;
        }

        /// <summary>
        /// Never returns null: a point without a bounding rectangle gets an empty rectangle, so
        /// layout still proceeds around it.
        /// </summary>
        protected IRectangle _getRectangle()
        {
            IRectangle r;
            var view = _pointView;
            r = view._getBoundingRectangle();
            if (r == null)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
            else
            {
                return r;
            }
        }
    }
}
