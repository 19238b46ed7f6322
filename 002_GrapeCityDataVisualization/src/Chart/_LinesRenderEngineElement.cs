/*
 * Draws a polyline from two coordinate lists, using stroke settings taken from a style. The lists
 * are stored by reference, not copied, so changes made through xs or ys, or through the lists the
 * caller passed in, show up at the next draw. Drawing writes the stroke settings to the engine and
 * passes both lists to renderLines with the element's clipping and transform.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LinesRenderEngineElement : _RenderEngineElement, ILinesRenderEngineElement
    {

        public _LinesRenderEngineElement(
            IRenderEngineElementParent parent,
            List<double> xs,
            List<double> ys,
            IStyle style,
            IRegion clipping,
            IMatrix transform
        )
            : base(
                parent: parent,
                clipping: clipping,
                transform: transform
            )
        {
            // Both lists are passed to the engine unchanged and unchecked, so their lengths and
            // how they pair up are left for renderLines to handle.
            this.xs = xs;
            this.ys = ys;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        public List<double> xs
        {
            get;
            private set;
        }

        public List<double> ys
        {
            get;
            private set;
        }

        public double? strokeOpacity
        {
            get;
            set;
        }

        public IColor stroke
        {
            get;
            set;
        }

        public double? strokeWidth
        {
            get;
            set;
        }

        public string strokeDasharray
        {
            get;
            set;
        }

        public bool? scalingStroke
        {
            get;
            set;
        }

        public override void draw(IRenderEngineApi renderEngine)
        {
            // Unlike the single-segment element, no degenerate case is skipped here: empty lists
            // or single-point lists still reach renderLines.
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.stroke = this.stroke;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.renderLines(this.xs, this.ys, this.clipping, this.transform);
        }
    }
}
