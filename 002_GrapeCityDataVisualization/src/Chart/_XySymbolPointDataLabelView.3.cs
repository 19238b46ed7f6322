/*
 * Lays out a data label for an XY point drawn as a symbol. When the option sets a non-default
 * placement, the inherited layout is used unchanged. With the default placement this override
 * repeats the same measuring, Auto resolution and clamping. The difference is that an Inside label
 * moves to the far edge of the symbol and is pushed outward past it rather than into it. It stores
 * the same _startPoint and _endPoint pair as the base for the connector line.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XySymbolPointDataLabelView<TPointView, TOption> : _XyPointDataLabelView<TPointView, TOption>
        where TPointView : class, IPointView, IBoundingRectangle
        where TOption : class, Options.IPlotConfigTextOption
    {
        public _XySymbolPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            Options.Placement placement = _option.placement;
            // Only the zero value of Placement reaches the code below; any other value uses the
            // inherited layout by placement.
            if (placement != default(Options.Placement))
            {
                base._layoutContent(render, rectangle, context);
                return;
            }
            var textPosition = _position();
            IPlotView plotView = _pointView._getPlotView();
            // position comes from the default placement here, so it is Center whenever
            // textPosition is Center, and otherwise whatever _calculatePosition maps that zero
            // placement to.
            Options.Position position = _calculatePosition(textPosition, placement);
            var offset = _option.offset;
            // As in the base, the passed rectangle is replaced with the point's bounding
            // rectangle.
            rectangle = _getRectangle();
            IRectangle layoutRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            ISize size = _measure(render, DrawingFactory.buildSize(maxWidth, 0))._size;

            IPoint startPoint = rectangle.center.clone();
            IPoint endPoint = null;

            // Auto is resolved with the base helper against plotView._rectangle(); a resolved
            // Inside then takes the opposite-edge branches below.
            if (textPosition == Options.TextPosition.Auto)
            {
                textPosition = _calculateAutoTextPosition(position, size, plotView._rectangle(), offset);
            }

            if (position == Options.Position.Top)
            {
                // Top with Inside starts from the symbol's bottom edge and places the label below
                // it, with endPoint at its top-center. Example: bottom 70, offset 5 and height 20
                // put the label at 75 to 95, unless the layout bottom is under 95, in which case
                // the label is pinned to end there.
                if (textPosition == Options.TextPosition.Inside)
                {
                    startPoint.y = rectangle.bottom;
                    endPoint = startPoint.clone();
                    endPoint.y += offset;
                    if (endPoint.y + size.height > layoutRectangle.bottom)
                    {
                        endPoint.y = layoutRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                }
                else
                {
                    // Any other resolved value, Outside included, matches the base Top Outside
                    // layout above the symbol's top edge.
                    startPoint.y = rectangle.top;
                    endPoint = startPoint.clone();
                    endPoint.y -= offset;
                    if (endPoint.y - size.height < layoutRectangle.top)
                    {
                        endPoint.y = layoutRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Bottom)
            {
                // Bottom with Inside flips upward: it starts at the top edge and the label ends
                // offset above it, with endPoint at its bottom-center.
                if (textPosition == Options.TextPosition.Inside)
                {
                    startPoint.y = rectangle.top;
                    endPoint = startPoint.clone();
                    endPoint.y -= offset;
                    if (endPoint.y - size.height < layoutRectangle.top)
                    {
                        endPoint.y = layoutRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                }
                else
                {
                    // Outside places the label below the bottom edge, clamped to the layout
                    // bottom.
                    startPoint.y = rectangle.bottom;
                    endPoint = startPoint.clone();
                    endPoint.y += offset;
                    if (endPoint.y + size.height > layoutRectangle.bottom)
                    {
                        endPoint.y = layoutRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Left)
            {
                // Left with Inside starts at the right edge and extends rightward; endPoint is the
                // label's left-center, and only x is clamped.
                if (textPosition == Options.TextPosition.Inside)
                {
                    startPoint.x = rectangle.right;
                    endPoint = startPoint.clone();
                    endPoint.x += offset;
                    if (endPoint.x + size.width > layoutRectangle.right)
                    {
                        endPoint.x = layoutRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    // Outside places the label left of the left edge, with endPoint at its
                    // right-center.
                    startPoint.x = rectangle.left;
                    endPoint = startPoint.clone();
                    endPoint.x -= offset;
                    if (endPoint.x - size.width < layoutRectangle.left)
                    {
                        endPoint.x = layoutRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Right)
            {
                // Right with Inside mirrors Left: it runs leftward from the left edge and is
                // clamped to the layout left.
                if (textPosition == Options.TextPosition.Inside)
                {
                    startPoint.x = rectangle.left;
                    endPoint = startPoint.clone();
                    endPoint.x -= offset;
                    if (endPoint.x - size.width < layoutRectangle.left)
                    {
                        endPoint.x = layoutRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    startPoint.x = rectangle.right;
                    endPoint = startPoint.clone();
                    endPoint.x += offset;
                    if (endPoint.x + size.width > layoutRectangle.right)
                    {
                        endPoint.x = layoutRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                }
            }
            else
            {
                // Center uses the same horizontal pinning as the base, with endPoint left at the
                // symbol's center.
                endPoint = startPoint.clone();
                if (endPoint.x + size.width / 2 > layoutRectangle.right)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(layoutRectangle.right - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else if (endPoint.x - size.width / 2 < layoutRectangle.left)
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(layoutRectangle.left, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height / 2, size.width, size.height), context);
                }
            }

            // A Center target starts the connector at the symbol's center. Otherwise it starts at
            // the edge point chosen above, which for Inside is the edge opposite the named side.
            if (_linePosition() == Options.DataLabelLineConnectionTarget.Center)
            {
                _startPoint = rectangle.center;
            }
            else
            {
                _startPoint = startPoint;
            }
            _endPoint = endPoint;
        }
    }
}
