/*
 * Draws a triangular annotation marker for a text plot symbol option, picking the drawing path
 * from the option's shape name. The symbol setter stores either a new default option (for null) or
 * the result of _cloneOf, makes sure it has a style, and writes width and height into the shared
 * size with a fallback of 50. _render wraps the symbol, rectangle and style in a _RenderObject.
 * That object checks the shape against the two accepted names and then draws the same apex-up
 * triangle, either directly or rotated half a turn about the rectangle's center; any other shape
 * draws nothing.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using System.Linq;
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{

    public class _TextAnnotationSymbol
    {
        /// <summary>
        /// _available compares the option's shape against these two entries.
        /// </summary>
        readonly List<string> _shapeTypes = new List<string>() { "Ellipse", "RoundedRectangle" };

        /// <summary>
        /// Built once in the constructor and then updated in place by the symbol setter, so size
        /// returns the same instance after each reassignment.
        /// </summary>
        readonly ISize _size;

        private ITextPlotTextSymbolOption _symbol;

        public _TextAnnotationSymbol(ITextPlotTextSymbolOption option = null)
        {
            _size = DrawingFactory.buildSize(50, 50);
            // Assigning through the setter means construction also gets the null handling, style
            // default and sizing.
            symbol = option;
        }
        
        public bool _available() {

            // _symbol is never null here because the setter replaces a null option with a new one.
            if (_shapeTypes.indexOf(_symbol.shape) < 0)
            {
                return false;
            }

            return true;
        }

        public ISize size { 
            get {
                return _size;
            }
        }

        public ITextPlotTextSymbolOption symbol {
            get {
                return _symbol;
            }
            set {
                _TextAnnotationSymbol _this = this;


                _symbol = (value == null) ? new _TextPlotTextSymbolOption() : _TextPlotTextSymbolOptionCloneMarker._textPlotTextSymbolOptionCloneMarker._cloneOf(value);
                if (_symbol.style == null) {
                    _symbol.style = new _StyleOption();
                }

                // A missing width or height becomes 50 here; _getAutoSize also turns NaN or
                // negative values into 50, so a width of -10 gives 50 while 0 stays 0.
                double? symbolWidth = _symbol.width != null ? _symbol.width : 50;
                double? symbolHeight = _symbol.height != null ? _symbol.height : 50;
                
                _size.width = _this._getAutoSize(symbolWidth);
                _size.height = _this._getAutoSize(symbolHeight);
            }
        }

        /// <summary>
        /// Returns s only when it is a number, not null and at least zero; otherwise returns 50.
        /// </summary>
        double _getAutoSize(double? s) {
            if (!Functions.isNaN(s))
            {
                if (s != null)
                {
                    if (s.Value >= 0)
                    {
                        return s.Value;
                    }
                }
            }
            return 50;
        }

        public void _render(IRender render, IRectangle symbolRect, IStyle style) {

            new _RenderObject {
                symbolRect = symbolRect,
                symbol = this,
                style = style
            }._render(render);

        }

        void _renderTextAnnotationSymbol(IRender render, IRectangle symbolRect, IStyle style) {

            List<double> size1;

            // X coordinates of the triangle: the apex at the horizontal center, the base corners
            // at left and right.
            List<double> size2 = new List<double>() {
                    symbolRect.center.x,
                    symbolRect.left,
                    symbolRect.right
                };

            // Matching Y coordinates: the apex at top and both base corners at bottom, which
            // points the apex up.
            size1 = new List<double>() {
                    symbolRect.top,
                    symbolRect.bottom,
                    symbolRect.bottom
                };
            render.beginTransform();
            // The style is applied inside the begin/restore pair, after any group transform the
            // caller has set up.
            _StyleUtility._applyStyle(render, style);
            render.drawPolygon(size2, size1, null, null);
            render.restoreTransform();
        }

        class _RenderObject
        {
            public _TextAnnotationSymbol symbol;
            public IRectangle symbolRect;
            public IStyle style;

            internal void _render(IRender render)
            {
                IMatrix transform;

                if (this.symbol._available())
                {
                    if (this.symbol.symbol.shape == "Ellipse")
                    {
                        transform = new Matrix(null);
                        // Rotating by PI about the center flips the triangle so its apex points
                        // down; drawGroup is given this transform together with _renderCallback as
                        // its content.
                        transform.rotate(System.Math.PI, this.symbolRect.center);
                        render.drawGroup(null, null, transform, new CallbackGroupContentDraw(_renderCallback));
                    }
                    else if (this.symbol.symbol.shape == "RoundedRectangle")
                    {
                        this.symbol._renderTextAnnotationSymbol(render, this.symbolRect, this.style);
                    }
                }
            }

            private void _renderCallback(IRender render)
            {
                symbol._renderTextAnnotationSymbol(render, this.symbolRect, this.style);
            }
        }
    }

}
