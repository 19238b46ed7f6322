/*
 * Specializes the XY label layout for symbol points when the placement is Auto. Every other
 * placement goes to the base layout unchanged. In the Auto case the steps follow the base with one
 * difference for inside labels. An inside label is anchored on the edge opposite the chosen side
 * and placed the offset beyond it, so the text sits clear of the symbol on the far side.
 */
namespace GrapeCity.DataVisualization.Chart {
    public abstract class _XySymbolPointDataLabelView<TPointView, TOption>: _XyPointDataLabelView<TPointView, TOption> where TPointView: class, IPointView, IBoundingRectangle
    where TOption: class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption {
        public _XySymbolPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option): base(ownerView, content, option) {
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
            IPlotView plotView = _pointView._getPlotView();
            IRectangle layoutRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            GrapeCity.DataVisualization.Options.Placement textPlacement = __option.placement;
            double offset = __option.offset;
            // The line position is read up front and used only at the end to pick the connector's
            // start.
            GrapeCity.DataVisualization.Options.LinePosition linePosition = _linePosition();
            // Only the Auto placement is handled here. Any other placement lays out through the
            // base class and returns at once.
            if (textPlacement != GrapeCity.DataVisualization.Options.Placement.Auto) {
                base._layoutContent(render, rectangle, context);
                return;
            }
            GrapeCity.DataVisualization.Options.TextPosition textPosition = _position();
            // With the base _calculatePosition, an Auto placement maps to None. The side cases
            // below are reached only when a subclass overrides _calculatePosition to return a
            // side.
            GrapeCity.DataVisualization.Options.Position position = _calculatePosition(textPosition, textPlacement);
            ISize textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
            // As in the base, the caller's rectangle is replaced by the point's bounding
            // rectangle, with an empty one when the point has none.
            rectangle = _getRectangle();
            IPoint centerPoint = rectangle.center.clone();
            IPoint startPoint = null;
            if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Auto) {
                // Auto is resolved against the plot view's rectangle, while the clamping below
                // uses the data-labels rectangle.
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), offset);
            }
            switch (position) {
            case GrapeCity.DataVisualization.Options.Position.Top:
                // Outside on Top works as in the base, with the label the offset above the top
                // edge. Inside instead anchors on the bottom edge and places the label the offset
                // below it. Example: a rectangle from 100 to 120 with an offset of 5 and text 20
                // high gives an inside label from 125 to 145, clamped to the layout bottom.
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    centerPoint.y = rectangle.bottom;
                    startPoint = centerPoint.clone();
                    startPoint.y += offset;
                    if (startPoint.y + textSize.height > layoutRectangle.bottom) {
                        startPoint.y = layoutRectangle.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y, textSize.width, textSize.height), context);
                } else {
                    centerPoint.y = rectangle.top;
                    startPoint = centerPoint.clone();
                    startPoint.y -= offset;
                    if (startPoint.y - textSize.height < layoutRectangle.top) {
                        startPoint.y = layoutRectangle.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y - textSize.height, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Bottom:
                // Bottom inside anchors on the top edge and puts the label's bottom edge the
                // offset above it, clamped to the layout top. Outside goes the offset below the
                // bottom edge.
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    centerPoint.y = rectangle.top;
                    startPoint = centerPoint.clone();
                    startPoint.y -= offset;
                    if (startPoint.y - textSize.height < layoutRectangle.top) {
                        startPoint.y = layoutRectangle.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y - textSize.height, textSize.width, textSize.height), context);
                } else {
                    centerPoint.y = rectangle.bottom;
                    startPoint = centerPoint.clone();
                    startPoint.y += offset;
                    if (startPoint.y + textSize.height > layoutRectangle.bottom) {
                        startPoint.y = layoutRectangle.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Left:
                // Left inside anchors on the right edge and extends the label rightward from the
                // offset point, clamped to the layout right. Outside ends the label the offset
                // left of the left edge.
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    centerPoint.x = rectangle.right;
                    startPoint = centerPoint.clone();
                    startPoint.x += offset;
                    if (startPoint.x + textSize.width > layoutRectangle.right) {
                        startPoint.x = layoutRectangle.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else {
                    centerPoint.x = rectangle.left;
                    startPoint = centerPoint.clone();
                    startPoint.x -= offset;
                    if (startPoint.x - textSize.width < layoutRectangle.left) {
                        startPoint.x = layoutRectangle.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Right:
                // Right inside anchors on the left edge and ends the label the offset to its left,
                // clamped to the layout left. Outside starts the label the offset past the right
                // edge.
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    centerPoint.x = rectangle.left;
                    startPoint = centerPoint.clone();
                    startPoint.x -= offset;
                    if (startPoint.x - textSize.width < layoutRectangle.left) {
                        startPoint.x = layoutRectangle.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else {
                    centerPoint.x = rectangle.right;
                    startPoint = centerPoint.clone();
                    startPoint.x += offset;
                    if (startPoint.x + textSize.width > layoutRectangle.right) {
                        startPoint.x = layoutRectangle.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                break;
            default:
                // With no side, the label is centered on the point and only clamped horizontally,
                // exactly as in the base.
                startPoint = centerPoint.clone();
                if (startPoint.x + textSize.width / 2 > layoutRectangle.right) {
                    _textView()._layout(render, DrawingFactory.buildRectangle(layoutRectangle.right - textSize.width, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else if (startPoint.x - textSize.width / 2 < layoutRectangle.left) {
                    _textView()._layout(render, DrawingFactory.buildRectangle(layoutRectangle.left, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else {
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                break;
            }
            // The connector starts at the rectangle's center for a Center line position, and
            // otherwise at the anchor edge. For an inside label that is the edge opposite the
            // named side. It ends at the clamped startPoint.
            if (linePosition == GrapeCity.DataVisualization.Options.LinePosition.Center) {
                this._startPoint = rectangle.center;
            } else {
                this._startPoint = centerPoint;
            }
            this._endPoint = startPoint;
        }
    }
}
