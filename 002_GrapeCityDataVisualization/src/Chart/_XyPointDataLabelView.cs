/*
 * Places a data label beside a point's bounding rectangle in an XY chart. _layoutContent turns the
 * label's text position and placement into a side and measures the text. For an Auto position it
 * picks inside or outside by whether an outside label would cross the plot edge. It then lays the
 * text view against that side, shifted by the offset and clamped to the data-labels rectangle, and
 * records a connector from the point to the label. _getRectangle supplies the point's rectangle,
 * falling back to an empty one when the point has none.
 */
namespace GrapeCity.DataVisualization.Chart {
    public abstract class _XyPointDataLabelView<TPointView, TOption>: _BaseDataPointLabelView<TPointView, TOption> where TPointView: class, IPointView, IBoundingRectangle
    where TOption: class, GrapeCity.DataVisualization.Options.IPlotConfigTextOption {
        public _XyPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option): base(ownerView, content, option) {
        }
        /// <summary>
        /// A Center text position always yields None, whatever the placement. An Auto placement, or
        /// any unlisted placement, also yields None, which makes the layout center the label on the
        /// point.
        /// </summary>
        protected virtual GrapeCity.DataVisualization.Options.Position _calculatePosition(GrapeCity.DataVisualization.Options.TextPosition textPosition, GrapeCity.DataVisualization.Options.Placement textPlacement) {
            if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Center) {
                return GrapeCity.DataVisualization.Options.Position.None;
            }
            switch (textPlacement) {
            case GrapeCity.DataVisualization.Options.Placement.Left:
                return GrapeCity.DataVisualization.Options.Position.Left;
            case GrapeCity.DataVisualization.Options.Placement.Top:
                return GrapeCity.DataVisualization.Options.Position.Top;
            case GrapeCity.DataVisualization.Options.Placement.Right:
                return GrapeCity.DataVisualization.Options.Position.Right;
            case GrapeCity.DataVisualization.Options.Placement.Bottom:
                return GrapeCity.DataVisualization.Options.Position.Bottom;
            default:
                return GrapeCity.DataVisualization.Options.Position.None;
            }
        }
        /// <summary>
        /// Returns Inside when an outside label on the given side would cross the layout
        /// rectangle's edge, and Outside otherwise. For example, with the point's top at 20, an
        /// offset of 5 and a label 18 high, 20 − 5 − 18 = −3 lies above a layout top of 0, so the
        /// label goes inside. A position of None always gives Outside, and touching the edge
        /// exactly is not an overflow.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.TextPosition _calculateAutoTextPosition(GrapeCity.DataVisualization.Options.Position position, ISize labelSize, IRectangle layoutRectangle, double offset) {
            IRectangle dataPointRenderRectangle = _getRectangle();
            switch (position) {
            case GrapeCity.DataVisualization.Options.Position.Top:
                if (dataPointRenderRectangle.top - offset - labelSize.height < layoutRectangle.top) {
                    return GrapeCity.DataVisualization.Options.TextPosition.Inside;
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Bottom:
                if (dataPointRenderRectangle.bottom + offset + labelSize.height > layoutRectangle.bottom) {
                    return GrapeCity.DataVisualization.Options.TextPosition.Inside;
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Left:
                if (dataPointRenderRectangle.left - offset - labelSize.width < layoutRectangle.left) {
                    return GrapeCity.DataVisualization.Options.TextPosition.Inside;
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Right:
                if (dataPointRenderRectangle.right + offset + labelSize.width > layoutRectangle.right) {
                    return GrapeCity.DataVisualization.Options.TextPosition.Inside;
                }
                break;
            }
            return GrapeCity.DataVisualization.Options.TextPosition.Outside;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
            IPlotView plotView = _pointView._getPlotView();
            IRectangle layoutRectangle = plotView._getLayoutView()._dataLabelsRectangle();
            GrapeCity.DataVisualization.Options.Placement textPlacement = __option.placement;
            double offset = __option.offset;
            // The position is read before Auto is resolved. _calculatePosition therefore sees Auto
            // as a non-center value and picks the side from the placement alone.
            GrapeCity.DataVisualization.Options.TextPosition textPosition = _position();
            GrapeCity.DataVisualization.Options.Position position = _calculatePosition(textPosition, textPlacement);
            // The text is measured against maxWidth and a height of 30, and the resulting size
            // drives every rectangle below.
            ISize textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
            // The rectangle argument is overwritten with the point's bounding rectangle. The
            // caller's rectangle has no effect on where the label goes.
            rectangle = _getRectangle();
            // Cloning lets the anchor move to a side without changing the rectangle's own center,
            // which the connector still uses when the line position is Center.
            IPoint centerPoint = rectangle.center.clone();
            IPoint startPoint = null;
            if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Auto) {
                // The Auto decision is tested against the plot view's rectangle, while the
                // clamping below uses the data-labels rectangle.
                textPosition = _calculateAutoTextPosition(position, textSize, plotView._rectangle(), offset);
            }
            switch (position) {
            case GrapeCity.DataVisualization.Options.Position.Top:
                // For Top, the anchor is the middle of the point's top edge. Inside moves the
                // label's top edge down by the offset and keeps the label's bottom within the
                // layout bottom. Outside lifts the label's bottom edge by the offset. Example:
                // with a top of 100, an offset of 5 and text 20 high, an outside label spans 75 to
                // 95.
                centerPoint.y = rectangle.top;
                startPoint = centerPoint.clone();
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    startPoint.y += offset;
                    if (startPoint.y + textSize.height > layoutRectangle.bottom) {
                        startPoint.y = layoutRectangle.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y, textSize.width, textSize.height), context);
                } else {
                    startPoint.y -= offset;
                    if (startPoint.y - textSize.height < layoutRectangle.top) {
                        // Setting startPoint.y to the layout top plus the height puts the label's
                        // top exactly on the layout top.
                        startPoint.y = layoutRectangle.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y - textSize.height, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Bottom:
                // Bottom mirrors Top. Inside puts the label's bottom edge the offset above the
                // point's bottom edge, and outside puts the label's top edge the offset below it,
                // clamped to the layout bottom.
                centerPoint.y = rectangle.bottom;
                startPoint = centerPoint.clone();
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    startPoint.y -= offset;
                    if (startPoint.y - textSize.height < layoutRectangle.top) {
                        startPoint.y = layoutRectangle.top + textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y - textSize.height, textSize.width, textSize.height), context);
                } else {
                    startPoint.y += offset;
                    if (startPoint.y + textSize.height > layoutRectangle.bottom) {
                        startPoint.y = layoutRectangle.bottom - textSize.height;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width / 2, startPoint.y, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Left:
                // Left anchors on the middle of the left edge, and the label is centered
                // vertically on it. Inside extends the label rightward from the offset point,
                // clamped to the layout right. Outside ends the label the offset to the left of
                // the edge, clamped to the layout left.
                centerPoint.x = rectangle.left;
                startPoint = centerPoint.clone();
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    startPoint.x += offset;
                    if (startPoint.x + textSize.width > layoutRectangle.right) {
                        startPoint.x = layoutRectangle.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else {
                    startPoint.x -= offset;
                    if (startPoint.x - textSize.width < layoutRectangle.left) {
                        startPoint.x = layoutRectangle.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                break;
            case GrapeCity.DataVisualization.Options.Position.Right:
                // Right mirrors Left. Inside ends the label the offset left of the right edge, and
                // outside starts it the offset to the right of that edge.
                centerPoint.x = rectangle.right;
                startPoint = centerPoint.clone();
                if (textPosition == GrapeCity.DataVisualization.Options.TextPosition.Inside) {
                    startPoint.x -= offset;
                    if (startPoint.x - textSize.width < layoutRectangle.left) {
                        startPoint.x = layoutRectangle.left + textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x - textSize.width, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                } else {
                    startPoint.x += offset;
                    if (startPoint.x + textSize.width > layoutRectangle.right) {
                        startPoint.x = layoutRectangle.right - textSize.width;
                    }
                    _textView()._layout(render, DrawingFactory.buildRectangle(startPoint.x, startPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
                }
                break;
            default:
                // With no side, the label is centered on the point and only clamped horizontally.
                // A label overflowing the right is aligned to the layout right, otherwise one
                // overflowing the left is aligned to the layout left. Vertical overflow is left as
                // is.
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
            // The connector starts at the point's center for a Center line position, and otherwise
            // at the anchor on the chosen side. It ends at startPoint after clamping, which in the
            // default case is the unmoved center even when the label was shifted.
            if (_linePosition() == GrapeCity.DataVisualization.Options.LinePosition.Center) {
                this._startPoint = rectangle.center;
            } else {
                this._startPoint = centerPoint;
            }
            this._endPoint = startPoint;
        }
        protected IRectangle _getRectangle() {
            IRectangle rectangle = _pointView._getBoundingRectangle();
            // A point with no bounding rectangle gets an empty rectangle, so the center and edge
            // reads in the layout still have an object to use.
            if (rectangle == null) {
                return _DrawingUtility._buildEmptyRectangle();
            }
            return rectangle;
        }
    }
}
