/*
 * Lays out and draws one straight axis line for a line axis. _layout places the line along an edge
 * of the given rectangle (left or right for a Y axis, bottom or top otherwise), works out a
 * clipping band along that edge, stores the axis line width and builds the line shape. _drawView
 * draws that shape, and the getters and _rectangle read the stored values, so all of them depend
 * on _layout having run first.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAxisLineView : _BaseAxisLineView<ILineAxisView>, ILineAxisLineView
    {

        public _LineAxisLineView(ILineAxisView ownerView) : base(ownerView) { }

        /// <summary>
        /// Both ends are set only by _layout and share one x (vertical axis) or one y (horizontal
        /// axis).
        /// </summary>
        private IPoint _start;
        private IPoint _end;
        private double _width;
        private IRectangle _clippingRectangle;
        private ILineGraphicsShape _shape;

        public double _getWidth() { return this._width; }

        public IRectangle _getClippingRectangle() { return this._clippingRectangle; }

        /// <summary>
        /// Returns null before layout has set both ends, and also when the line is neither vertical
        /// nor horizontal. The band starts half a width before the line's x (or y), so with a width
        /// of 2 and a line at x 100 it covers 99 to 101.
        /// </summary>
        public IRectangle _rectangle() { if ((this._start == null) || (this._end == null)) { return null; } if (this._start.x == this._end.x) { return DrawingFactory.buildRectangle((this._start.x - this._width / 2), Math.min(new Nullable<double>(this._start.y), new Nullable<double>(this._end.y)), this._width, Math.abs(new Nullable<double>(this._end.y - this._start.y))); } if (this._start.y == this._end.y) { return DrawingFactory.buildRectangle(Math.min(new Nullable<double>(this._start.x), new Nullable<double>(this._end.x)), (this._start.y - this._width / 2), Math.abs(new Nullable<double>(this._start.x - this._end.x)), this._width); } return null; }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Without an origin, offset equals the line width so the stroke is pulled half a width
            // inside the rectangle; with an origin it sits exactly on the edge.
            var origin = this._getAxisView()._getAcutalOrigin();
            var definition = this._getAxisView()._getDefinition();
            var isAfter = this._getAxisView()._position() == AxisPosition.after;
            var isVertical = definition._orientation == AxisOrientation.Y;
            var offset = origin == null ? this._getAxisLineWidth() : 0;
            // A zero width is treated as 1 for clipping, so the band is never zero thick: width 0
            // gives lineWidth 1 and a band 2 wide.
            var lineWidth = this._getAxisLineWidth() == 0 ? 1 : this._getAxisLineWidth();
            if (isVertical)
            {
                // With a line width of 3 and no origin, the line sits 1.5 inside the edge, on the
                // right edge for the after position and on the left edge otherwise.
                var lineX = isAfter ? rectangle.right - offset / 2 : rectangle.left + offset / 2;
                this._start = DrawingFactory.buildPoint(lineX, rectangle.top);
                this._end = DrawingFactory.buildPoint(lineX, rectangle.bottom);
                // For a line width of 1 or less, the band is twice the width and ends at the right
                // edge for the after position; with lineWidth 1 it covers right - 2 to right.
                var clipLeft = isAfter ? rectangle.right - lineWidth * 2 : rectangle.left;
                if (lineWidth > 1)
                {
                    if (origin == null)
                    {
                        clipLeft = isAfter ? rectangle.right - lineWidth : rectangle.left;
                    }
                    else
                    {
                        // With an origin, the band is centred on the edge: width 3 at left 100
                        // gives clipLeft 98.5 and a band from 98.5 to 101.5.
                        clipLeft = isAfter ? rectangle.right - lineWidth / 2 : rectangle.left - lineWidth / 2;
                    }
                }
                // min and abs keep the band's top and height valid even when rectangle.top is
                // greater than rectangle.bottom.
                var clipTop = Math.min(new Nullable<double>(rectangle.top), new Nullable<double>(rectangle.bottom));
                var clipWidth = lineWidth * 2;
                if (lineWidth > 1)
                {
                    clipWidth = lineWidth;
                }
                var clipHeight = Math.abs(new Nullable<double>(rectangle.top - rectangle.bottom));
                this._clippingRectangle = DrawingFactory.buildRectangle(clipLeft, clipTop, clipWidth, clipHeight);
            }
            else
            {
                // Horizontal axes mirror the vertical case: the line sits on the top edge for the
                // after position and on the bottom edge otherwise, moved inward by half the
                // offset.
                var lineY = isAfter ? rectangle.top + offset / 2 : rectangle.bottom - offset / 2;
                this._start = DrawingFactory.buildPoint(rectangle.left, lineY);
                this._end = DrawingFactory.buildPoint(rectangle.right, lineY);
                var clipLeft = Math.min(new Nullable<double>(rectangle.left), new Nullable<double>(rectangle.right));
                // The default band lies inside the rectangle, below the top edge or above the
                // bottom edge.
                var clipTop = isAfter ? rectangle.top : rectangle.bottom - lineWidth * 2;
                if (lineWidth > 1)
                {
                    if (origin == null)
                    {
                        clipTop = isAfter ? rectangle.top : rectangle.bottom - lineWidth;
                    }
                    else
                    {
                        clipTop = isAfter ? rectangle.top - lineWidth / 2 : rectangle.bottom - lineWidth / 2;
                    }
                }
                var clipWidth = Math.abs(new Nullable<double>(rectangle.left - rectangle.right));
                var clipHeight = lineWidth * 2;
                if (lineWidth > 1)
                {
                    clipHeight = lineWidth;
                }

                this._clippingRectangle = DrawingFactory.buildRectangle(clipLeft, clipTop, clipWidth, clipHeight);
            }

            // The raw width is stored, not the fallback of 1, so _rectangle returns a zero-thick
            // band when the axis line width is 0.
            this._width = this._getAxisLineWidth();
            this._shape = new _LineGraphicsShape(this._start.x, this._start.y, this._end.x, this._end.y, this._buildStyle(), null, null);
        }

        /// <summary>
        /// Before _layout has built a shape, nothing is drawn.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context) { if ((this._shape == null)) { return; } this._shape._draw(render); }
    }

}
