/*
 * Draws a legend symbol as a square path annotation centred in the symbol's rectangle, using a
 * stroke style built once in the constructor. The square's side is the smaller of the rectangle's
 * width and height. Each render builds the paths, sets up the annotation, then lays it out and
 * draws it between a begin/restore transform pair.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayImageSymbol : _LegendSymbolView
    {
        private readonly IStyle _settingLineStyle;

        public _OverlayImageSymbol(ILegendItemView legendItemView)
            : base(legendItemView, null, null)
        {
            // Built once with a stroke width of 1 and reused on every render, so the colour and
            // width never change.
            _settingLineStyle = _StyleUtility._buildStrokeStyle(null, "#464646", 1);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            var lineToggleAnnotationPaths = new List<IPath>
            {
                _PathBuilder._defaultPathBuilder._buildPathFromExpression(""),
                _PathBuilder._defaultPathBuilder._buildPathFromExpression("")
            };

            var innerRectangle = _getRectangle();

            render.beginTransform();
            {
                var annotation = new _PathsAnnotation
                {
                    position = AnnotationPosition.Center
                };

                // Using the smaller side keeps the annotation square and inside the rectangle; a
                // 20×12 rectangle gives a 12×12 square.
                var size = TypeScript.Math.min(innerRectangle.width, innerRectangle.height);

                annotation.paths = lineToggleAnnotationPaths;
                annotation.width = size;
                annotation.height = size;
                annotation.join = DrawingFactory.buildPoint(1D, 1D);

                annotation._applyCustomStyle(_settingLineStyle);
                // Anchoring at the rectangle centre, together with the Center position, centres
                // the square there.
                annotation._bindAttachmentAgent(new _SimplePointAttachmentAgent(innerRectangle.center));
                // Layout must run before render, and each call gets a fresh context rather than
                // the caller's.
                annotation._layout(render, new _RenderContext());

                annotation._render(render, new _RenderContext());
            }
            render.restoreTransform();
        }
    }
}
