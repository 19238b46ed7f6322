/*
 * Describes and draws the triangular marker of a text annotation. Assigning an option either
 * clones it or substitutes a default, makes sure it has a style, and resolves the marker size from
 * its width and height. Rendering draws only the shapes "Label" and "Arrow", which share one
 * triangle; the arrow rotates it half a turn.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class TextAnnotationSymbol
    {
        private readonly List<string> _avaliableShape;

        public TextAnnotationSymbol(ITextPlotTextSymbolOption option = null)
        {
            _avaliableShape = new List<string> { "Label", "Arrow" };
            // This must exist before the symbol setter runs, because the setter writes width and
            // height into this object; 89 by 89 holds only until then.
            _symbolSize = DrawingFactory.buildSize(89, 89);
            symbol = option;
        }

        public bool _available()
        {
            // The match against the list is exact and case-sensitive, so any other shape,
            // including null, makes _render draw nothing.
            return ArrayExtension.indexOf(_avaliableShape, _symbol.shape) >= 0;
        }

        private readonly ISize _symbolSize;

        public ISize size => _symbolSize;

        private ITextPlotTextSymbolOption _symbol;


        public ITextPlotTextSymbolOption symbol
        {
            get => _symbol;
            set
            {
                _symbol = value != null
                    ? _TextPlotTextSymbolOptionCloneMarker._textPlotTextSymbolOptionCloneMarker._cloneOf(value)
                    : new _TextPlotTextSymbolOption();
                if (_symbol.style == null)
                    _symbol.style = new _StyleOption();

                // A missing width or height falls back to 78; for example, width null and height
                // 40 gives 78 by 40.
                var width = _symbol.width ?? 78;
                var height = _symbol.height ?? 78;


                _symbolSize.width = _checkSymbolSize(width);
                _symbolSize.height = _checkSymbolSize(height);
            }
        }

        private double _checkSymbolSize(double? value)
        {
            // NaN, null and negative values all resolve to 89, while zero is kept; for example, -5
            // gives 89 and 0 gives 0.
            if (Functions.isNaN(value) != true)
            {
                if (value != null && value >= 0)
                {
                    return value.Value;
                }
            }
            return 89;
        }
        public void _render(IRender render, IRectangle symbolRect, IStyle style)
        {
            if (_available())
            {
                if (symbol.shape == "Arrow")
                {
                    var matrix = new Matrix();
                    // Rotating by pi about the center turns the upward triangle point-down without
                    // moving it.
                    matrix.rotate(Math.PI, symbolRect.center);
                    render.drawGroup(null, null, matrix, groupRender => _drawSymbolShape(groupRender, symbolRect, style));
                }
                else if (symbol.shape == "Label")
                {
                    _drawSymbolShape(render, symbolRect, style);
                }
            }
        }

        private void _drawSymbolShape(IRender render, IRectangle symbolRect, IStyle style)
        {
            // The apex is at top center and the base runs along the bottom edge, so the unrotated
            // triangle points up.
            var xs = new List<double>() { symbolRect.center.x, symbolRect.left, symbolRect.right };
            var ys = new List<double>() { symbolRect.top, symbolRect.bottom, symbolRect.bottom };
            // The style is applied between these two calls so it is bracketed to this polygon.
            render.beginTransform();
            _StyleUtility._applyStyle(render, style);
            render.drawPolygon(xs, ys);
            render.restoreTransform();
        }
    }


}
