/*
 * Lays out a data label beside an XY point's bounding rectangle. _layoutContent turns the
 * configured text position and placement into a side, using _calculatePosition and, for Auto,
 * _calculateAutoTextPosition. It then measures the text, anchors it at the middle of that side and
 * shifts it by the option offset. It clamps the label to the plot's data-labels rectangle and lays
 * out the text view there. Finally it stores _startPoint and _endPoint, the two ends of the
 * connector line from the point to the label.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _XyPointDataLabelView<TPointView, TOption> : _BaseDataPointLabelView<TPointView, TOption>
        where TPointView : class, IPointView, IBoundingRectangle
        where TOption : class, Options.IPlotConfigTextOption
    {
        public _XyPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }

        /// <summary>
        /// A Center text position wins over any placement. Otherwise each of the four placements
        /// maps to the side with the same name, and any other placement value falls back to Center.
        /// </summary>
        protected virtual Options.Position _calculatePosition(
            Options.TextPosition textPosition,
            Options.Placement textPlacement)
        {
            if (textPosition == Options.TextPosition.Center)
            {
                return Options.Position.Center;
            }

            switch (textPlacement)
            {
                case Options.Placement.Left:
                    return Options.Position.Left;
                case Options.Placement.Top:
                    return Options.Position.Top;
                case Options.Placement.Right:
                    return Options.Position.Right;
                case Options.Placement.Bottom:
                    return Options.Position.Bottom;
                default:
                    return Options.Position.Center;
            }
        }

        /// <summary>
        /// Auto becomes Inside when a label placed outside on the given side would cross the
        /// matching edge of layoutRectangle, and Outside otherwise, which includes Center and any
        /// other position. Example: with Left, a point left edge of 30, an offset of 5 and a label
        /// width of 40 give 30 - 5 - 40 = -15, so a layout left of 0 gives Inside.
        /// </summary>
        protected Options.TextPosition _calculateAutoTextPosition(
            Options.Position position,
            ISize labelSize,
            IRectangle layoutRectangle,
            double offset)
        {
            var rectangle = _getRectangle();
            switch (position)
            {
                case Options.Position.Left:
                    {
                        if (rectangle.left - offset - labelSize.width < layoutRectangle.left)
                        {
                            return Options.TextPosition.Inside;
                        }
                    }
                    break;
                case Options.Position.Right:
                    {
                        if (rectangle.right + offset + labelSize.width > layoutRectangle.right)
                        {
                            return Options.TextPosition.Inside;
                        }
                    }
                    break;
                case Options.Position.Top:
                    {
                        if (rectangle.top - offset - labelSize.height < layoutRectangle.top)
                        {
                            return Options.TextPosition.Inside;
                        }
                    }
                    break;
                case Options.Position.Bottom:
                    {
                        if (rectangle.bottom + offset + labelSize.height > layoutRectangle.bottom)
                        {
                            return Options.TextPosition.Inside;
                        }
                    }
                    break;
                default:
                    break;
            }
            return Options.TextPosition.Outside;
        }

        /// <summary>
        /// Each side branch puts startPoint on the point's edge and moves endPoint by offset,
        /// outward for Outside or inward otherwise. It clamps endPoint so the label box stays
        /// inside layoutRectangle on that axis, then lays out the text with endPoint at the middle
        /// of the label side nearest that edge.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            IPlotView plotView = _pointView._getPlotView();
            var textPosition = _position();
            var placement = _option.placement;
            var position = _calculatePosition(textPosition, placement);
            var offset = _option.offset;

            // The incoming rectangle is replaced by the point's own bounding rectangle, so all
            // geometry below is measured from the point.
            rectangle = _getRectangle();
            IRectangle layoutRectangle = plotView._getLayoutView()._dataLabelsRectangle();

            ISize size = _measure(render, DrawingFactory.buildSize(maxWidth, 0))._size;

            IPoint endPoint = null;
            IPoint startPoint = rectangle.center.clone();

            // Auto is checked against plotView._rectangle(), while the clamping below uses the
            // data-labels rectangle. position was already computed from the unresolved value, so
            // with Auto the side still follows the placement.
            if (textPosition == Options.TextPosition.Auto)
            {
                textPosition = _calculateAutoTextPosition(position, size, plotView._rectangle(), offset);
            }

            if (position == Options.Position.Top)
            {
                startPoint.y = rectangle.top;
                endPoint = startPoint.clone();
                // Outside puts the label above the point, with endPoint at its bottom-center.
                // Example: top 50, offset 5, height 20 and layout top 40 give endPoint.y 45; since
                // 45 - 20 = 25 < 40, endPoint.y becomes 60 and the label spans 40 to 60.
                if (textPosition == Options.TextPosition.Outside)
                {
                    endPoint.y -= offset;
                    if (endPoint.y - size.height < layoutRectangle.top)
                    {
                        endPoint.y = layoutRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                }
                else
                {
                    // Inside hangs the label down from the top edge into the point, with endPoint
                    // at its top-center, and lifts it if it would cross the layout bottom.
                    endPoint.y += offset;
                    if (endPoint.y + size.height > layoutRectangle.bottom)
                    {
                        endPoint.y = layoutRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Bottom)
            {
                startPoint.y = rectangle.bottom;
                endPoint = startPoint.clone();
                // Mirrors Top: Outside places the label below with endPoint at its top-center, and
                // Inside moves it up into the point.
                if (textPosition == Options.TextPosition.Outside)
                {
                    endPoint.y += offset;
                    if (endPoint.y + size.height > layoutRectangle.bottom)
                    {
                        endPoint.y = layoutRectangle.bottom - size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y, size.width, size.height), context);
                }
                else
                {
                    endPoint.y -= offset;
                    if (endPoint.y - size.height < layoutRectangle.top)
                    {
                        endPoint.y = layoutRectangle.top + size.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Left)
            {
                startPoint.x = rectangle.left;
                endPoint = startPoint.clone();
                // The horizontal cases center the label vertically on endPoint.y and clamp only x;
                // Outside leaves endPoint at the label's right-center.
                if (textPosition == Options.TextPosition.Outside)
                {
                    endPoint.x -= offset;
                    if (endPoint.x - size.width < layoutRectangle.left)
                    {
                        endPoint.x = layoutRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    endPoint.x += offset;
                    if (endPoint.x + size.width > layoutRectangle.right)
                    {
                        endPoint.x = layoutRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                }
            }
            else if (position == Options.Position.Right)
            {
                startPoint.x = rectangle.right;
                endPoint = startPoint.clone();
                // Outside puts endPoint at the label's left-center; Inside reverses direction from
                // the right edge.
                if (textPosition == Options.TextPosition.Outside)
                {
                    endPoint.x += offset;
                    if (endPoint.x + size.width > layoutRectangle.right)
                    {
                        endPoint.x = layoutRectangle.right - size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - size.height / 2, size.width, size.height), context);
                }
                else
                {
                    endPoint.x -= offset;
                    if (endPoint.x - size.width < layoutRectangle.left)
                    {
                        endPoint.x = layoutRectangle.left + size.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width, endPoint.y - size.height / 2, size.width, size.height), context);
                }
            }
            else
            {
                // For the Center position the label is centered on the point. If half its width
                // crosses a side of layoutRectangle, the box is pinned to that side instead.
                // endPoint stays at the center, and y is not clamped.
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

            // With a Center connection target the line starts at the point's center; otherwise it
            // starts at the edge point chosen above.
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

        /// <summary>
        /// A point view without a bounding rectangle yields an empty rectangle, so layout still
        /// runs without null checks.
        /// </summary>
        protected IRectangle _getRectangle()
        {
            IRectangle rectangle = _pointView._getBoundingRectangle();
            if (rectangle == null)
            {
                return _DrawingUtility._buildEmptyRectangle();
            }
            return rectangle;
        }
    }
}
