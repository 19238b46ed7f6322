/*
 * Holds a copy of a text plot symbol option and draws it as a triangle. Setting symbol stores a
 * clone, or a default option when given null, makes sure it has a style, and writes the resolved
 * width and height into the size object. _render draws only when the shape is in _supportedShapes.
 * "symbol-cross-multi" draws the triangle turned half a circle around the rectangle's center;
 * "symbol-image" draws it as is.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _TextAnnotationSymbol
    {
        public bool _available()
        {
            // The shape counts as available when indexOf finds it in _supportedShapes, that is,
            // when the result is not below zero.
            return (ArrayExtension.indexOf(this._supportedShapes, this._symbolOption.shape) < 0) == false;
        }

        private readonly ISize _size;
        public ISize size
        {
            get
            {
                return this._size;
            }
        }

        private readonly List<string> _supportedShapes;
        public _TextAnnotationSymbol(ITextPlotTextSymbolOption option = null)
        {
            // _supportedShapes and _size are created before the symbol setter runs, because that
            // setter writes into _size.
            this._supportedShapes = new List<string>() { "symbol-cross-multi", "symbol-image" };
            // These 151 by 151 values are replaced straight away by the symbol setter below.
            this._size = DrawingFactory.buildSize(151.0, 151.0);
            this.symbol = option;
        }

        private ITextPlotTextSymbolOption _symbolOption;
        public ITextPlotTextSymbolOption symbol
        {
            get
            {
                return this._symbolOption;
            }
            set
            {
                this._symbolOption = value == null ? new _TextPlotTextSymbolOption(null, null) : _TextPlotTextSymbolOptionCloneMarker._textPlotTextSymbolOptionCloneMarker._cloneOf(value);
                if (this._symbolOption.style == null)
                {
                    this._symbolOption.style = new _StyleOption(null, null);
                }
                // A width or height without a value falls back to 81 here. A value that is present
                // but invalid is turned into 151 by _normalizeLength.
                double? width = this._symbolOption.width.HasValue ? this._symbolOption.width : 81.0;
                double? height = this._symbolOption.height.HasValue ? this._symbolOption.height : 81.0;
                this._size.width = this._normalizeLength(width);
                this._size.height = this._normalizeLength(height);
            }
        }

        /// <summary>
        /// Returns the length only when it is present, not NaN and not negative; otherwise 151. For
        /// example, -5 gives 151, 0 gives 0 and 40 gives 40.
        /// </summary>
        private double _normalizeLength(double? length)
        {
            if (!Functions.isNaN(length))
            {
                if (length.HasValue)
                {
                    if (length.Value >= 0.0)
                    {
                        return length.Value;
                    }
                }
            }
            return 151.0;
        }

        public void _render(IRender render, IRectangle symbolRect, IStyle style)
        {
            if (!this._available())
            {
                return;
            }
            if (this.symbol.shape == "symbol-cross-multi")
            {
                IMatrix symbolMatrix = new Matrix(null);
                // Rotating by Math.PI around the rectangle's center turns the triangle upside
                // down, so its apex points to the bottom edge.
                symbolMatrix.rotate(Math.PI, symbolRect.center);
                render.drawGroup(null, null, symbolMatrix, groupRender =>
                {
                    this._drawTriangle(groupRender, symbolRect, style);
                });
            }
            else if (this.symbol.shape == "symbol-image")
            {
                this._drawTriangle(render, symbolRect, style);
            }
        }

        private void _drawTriangle(IRender render, IRectangle rect, IStyle style)
        {
            // The vertices are the top center, the bottom left and the bottom right. For a
            // rectangle with left 0, right 10, top 0 and bottom 10 they are (5,0), (0,10) and
            // (10,10).
            List<double> xs = new List<double>() { rect.center.x, rect.left, rect.right };
            List<double> ys = new List<double>() { rect.top, rect.bottom, rect.bottom };
            // The style is applied after beginTransform and the polygon is drawn before
            // restoreTransform, so each begin is paired with a restore.
            render.beginTransform();
            _StyleUtility._applyStyle(render, style);
            render.drawPolygon(xs, ys, null, null);
            render.restoreTransform();
        }
    }
}
