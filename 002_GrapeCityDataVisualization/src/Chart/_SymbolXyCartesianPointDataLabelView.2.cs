/*
 * Positions data labels for symbol points on an XY chart. When placement is Auto, it replaces the
 * inherited layout; any other placement falls back to the base class. The side is chosen from the
 * value's sign, axis reversal and axis swap. Auto text position is then resolved against the plot
 * rectangle. The box is put next to the symbol's edge, offset and clamped to the data-label
 * rectangle. Drawing re-runs layout first and can skip invisible labels when a clip rectangle is
 * present.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolXyCartesianPointDataLabelView : _XyCartesianPointDataLabelView<ISymbolCartesianPointView>
    {
        public _SymbolXyCartesianPointDataLabelView(ISymbolCartesianPointView pointView, IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content, option)
        {
        }

        /// <summary>
        /// The Auto mapping repeats the base class; explicit placements are left to the base
        /// switch. Example: non-swapped, positive and not reversed gives Bottom, while reversed
        /// gives Top; with swapped axes the same cases give Right and Left.
        /// </summary>
        protected override Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
        {
            if (textPosition == TextPosition.Center)
                return Position.None;
            if (textPlacement == Placement.Auto)
            {
                // The plot view is cast to `ICartesianPlotView` only to ask whether the axes are
                // swapped.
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
                return base._calculatePosition(textPosition, textPlacement);
            }
        }

        /// <summary>
        /// Handles only Auto placement itself. Unlike the base, Inside and Outside here both keep
        /// the text off the symbol, on opposite sides of it.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var placement = __option.placement;
            // Explicit placements use the inherited layout unchanged, including its own position
            // and clamping rules.
            if (placement != Placement.Auto)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }
            var textPosition = _position();

            var plotView = _pointView._getPlotView();
            // Placement is Auto here, so this yields None for Center text and a side for every
            // other text position.
            var position = _calculatePosition(textPosition, placement);
            IRectangle maxRect = plotView._getLayoutView()._dataLabelsRectangle();
            // The `rectangle` argument is discarded; the layout always works from the point's own
            // rectangle, which is why `_drawView` can pass null.
            rectangle = _getRectangle();

            double offset = __option.offset;
            var center = rectangle.center.clone();
            var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 31))._size;
            // Auto is resolved against the plot rectangle, while the clamps below use the narrower
            // data-label rectangle.
            if (textPosition == TextPosition.Auto)
            {
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), offset);
            }

            IPoint endPoint;
            // Bottom side: Inside anchors at the symbol's bottom edge and goes down by `offset`;
            // Outside anchors at its top edge and goes up. Example: a top of 40, offset 5 and
            // height 31 give a box spanning 4 to 35.
            if (position == Position.Bottom)
            {
                if (textPosition == TextPosition.Inside)
                {
                    center.y = rectangle.bottom;
                    endPoint = center.clone();
                    endPoint.y += offset;
                    // Keeps the box above `maxRect.bottom`; the moved end point is also the leader
                    // line's end.
                    if ((endPoint.y + textSize.height) > maxRect.bottom)
                    {
                        endPoint.y = maxRect.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
                }
                else
                {
                    center.y = rectangle.top;
                    endPoint = center.clone();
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
                // Top side mirrors Bottom: Inside goes up from the top edge, Outside down from the
                // bottom edge.
                if (textPosition == TextPosition.Inside)
                {
                    center.y = rectangle.top;
                    endPoint = center.clone();
                    endPoint.y -= offset;
                    if ((endPoint.y - textSize.height) < maxRect.top)
                    {
                        endPoint.y = maxRect.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
                }
                else
                {
                    center.y = rectangle.bottom;
                    endPoint = center.clone();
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
                // Left side: Inside starts at the right edge and grows rightward; Outside starts
                // at the left edge and grows leftward.
                if (textPosition == TextPosition.Inside)
                {
                    center.x = rectangle.right;
                    endPoint = center.clone();
                    endPoint.x += offset;
                    if ((endPoint.x + textSize.width) > maxRect.right)
                    {
                        endPoint.x = maxRect.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    center.x = rectangle.left;
                    endPoint = center.clone();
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
                // Right side mirrors Left: Inside grows leftward from the left edge, Outside
                // rightward from the right edge.
                if (textPosition == TextPosition.Inside)
                {
                    center.x = rectangle.left;
                    endPoint = center.clone();
                    endPoint.x -= offset;
                    if ((endPoint.x - textSize.width) < maxRect.left)
                    {
                        endPoint.x = maxRect.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                else
                {
                    center.x = rectangle.right;
                    endPoint = center.clone();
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
                // No side (Center text): the box is centered on the symbol and shifted only
                // horizontally to fit `maxRect`; the end point itself is not moved.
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
            // With a non-center line position, the line starts at the symbol edge that `center`
            // was moved to above.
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

        /// <summary>
        /// Runs a fresh layout with no rectangle and a new render context before every draw, so
        /// label placement always reflects the current point geometry.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            _layout(render, null, new _RenderContext());
            // Visibility is checked only when the draw context carries a data-label clip
            // rectangle; without one, the label is drawn regardless.
            if (context._dataLabelClipRectangle != null)
            {
                if (_isVisible() == false)
                {
                    return;
                }
            }
            base._drawView(render, context);
        }
    }
}
