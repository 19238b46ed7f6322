/*
 * Specialises x-y data label layout for symbol points when the placement option is Auto, and sends
 * any other placement to the base layout unchanged. For Auto it follows the base steps: measure,
 * resolve an unset text position, anchor, offset, clamp to the data-label rectangle and set the
 * leader line. The difference is the anchor edge. Outside anchors at the edge opposite the
 * computed side and places the label beyond it, while Inside anchors at that side's own edge and
 * places the label past it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XySymbolPointDataLabelView<TPointView> : _XyPointDataLabelView<TPointView> where TPointView : IPointView, IBoundingRectangle
    {
        public _XySymbolPointDataLabelView(TPointView ownerView, IDataLabelContent content, IPlotConfigTextOption option)
            : base(ownerView, content, option)
        {
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var placement = __option.placement;
            // Only Auto takes the path below; returning right after the base call keeps the leader
            // points from being set a second time.
            if (placement != Placement.Auto)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }

            var textPosition = _position();

            var view = _pointView;

            var plotView = view._getPlotView();
            // With the base mapping, Auto always yields Position.None, so the side branches below
            // are reached only through an override of _calculatePosition.
            var position = _calculatePosition(textPosition, placement);

            rectangle = _getRectangle();
            var constrainRect = plotView._getLayoutView()._dataLabelsRectangle();

            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 0d))._size;

            // The automatic choice checks the side computed above against the plot rectangle, not
            // constrainRect.
            if (textPosition == default)
            {
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), __option.offset);
            }

            var location = rectangle.center.clone();
            IPoint p3 = null;
            // Top Outside anchors at the bottom edge and lays the box offset below it; Top Inside
            // anchors at the top edge and lays it offset above.
            if (position == Position.Top)
            {
                if (textPosition == TextPosition.Outside)
                {
                    location.y = rectangle.bottom;

                    p3 = location.clone();

                    p3.y += __option.offset;
                    // Clamped as in the base: the box's far side is pulled back to constrainRect,
                    // and p3 moves with it.
                    if (p3.y + textSize.height > constrainRect.bottom)
                    {
                        p3.y = constrainRect.bottom - textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y, textSize.width, textSize.height), context);
                }
                else
                {
                    location.y = rectangle.top;
                    p3 = location.clone();

                    p3.y -= __option.offset;
                    if (p3.y - textSize.height < constrainRect.top)
                    {
                        p3.y = constrainRect.top + textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y - textSize.height, textSize.width, textSize.height), context);
                }
            }
            else if (position == Position.Bottom)
            {
                // Bottom swaps those edges: Outside goes offset above the top edge, Inside offset
                // below the bottom edge.
                if (textPosition == TextPosition.Outside)
                {
                    location.y = rectangle.top;

                    p3 = location.clone();

                    p3.y -= __option.offset;
                    if (p3.y - textSize.height < constrainRect.top)
                    {
                        p3.y = constrainRect.top + textSize.height;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width / 2, p3.y - textSize.height, textSize.width, textSize.height), context);
                }
                else
                {
                    location.y = rectangle.bottom;
                    p3 = location.clone();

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
                // Left Outside anchors at the right edge with the box starting offset to its
                // right; Inside anchors at the left edge with the box ending offset to its left.
                // Example: left 50, offset 6 and width 30 give p3.x 44 and a box from 14 to 44.
                if (textPosition == TextPosition.Outside)
                {
                    location.x = rectangle.right;

                    p3 = location.clone();
                    p3.x += __option.offset;
                    if (p3.x + textSize.width > constrainRect.right)
                    {
                        p3.x = constrainRect.right - textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    location.x = rectangle.left;
                    p3 = location.clone();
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
                // Right Outside uses the left edge and extends leftwards; Inside uses the right
                // edge and extends rightwards.
                if (textPosition == TextPosition.Outside)
                {
                    location.x = rectangle.left;

                    p3 = location.clone();
                    p3.x -= __option.offset;
                    if (p3.x - textSize.width < constrainRect.left)
                    {
                        p3.x = constrainRect.left + textSize.width;
                    }

                    _textView()._layout(render, DrawingFactory.buildRectangle(p3.x - textSize.width, p3.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    location.x = rectangle.right;
                    p3 = location.clone();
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
                // Without a side the box is centred on the symbol and only pushed flush against
                // the left or right of constrainRect; p3 stays at the centre.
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

            // The leader line runs from the symbol centre when Center, else from the chosen edge,
            // and ends at the anchor.
            if (_linePosition() == LinePosition.Center)
            {
                _startPoint = rectangle.center;
            }
            else
            {
                // location holds the anchor edge chosen above, or the symbol centre when no side
                // applies.
                _startPoint = location;
            }

            // p3 is the offset and clamped anchor, on the box side nearest the anchor edge.
            _endPoint = p3;
        }
    }
}
