/*
 * Draws a straight segment between two endpoints, using stroke settings copied from a style. The
 * style's fill settings are not taken. Drawing skips a segment whose endpoints coincide. Otherwise
 * it writes the stroke settings to the engine and renders the segment with the element's clipping
 * and transform.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRenderEngineElement : _RenderEngineElement, ILineRenderEngineElement
    {

        public _LineRenderEngineElement(
            IRenderEngineElementParent parent,
            double x1,
            double y1,
            double x2,
            double y2,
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
            // The endpoints have private setters and are fixed after construction.
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        public double x1
        {
            get;
            private set;
        }

        public double y1
        {
            get;
            private set;
        }

        public double x2
        {
            get;
            private set;
        }

        public double y2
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
            // The test uses exact equality on both coordinates. For example, (5,5)-(5,5) returns
            // without touching the engine, which leaves its stroke settings as the previous
            // element left them, while (5,5)-(5,5.0001) is still drawn.
            if(x1 == x2 && y1 == y2){
                return;
            }
            // Only stroke state is written to the engine. Its fill settings are left untouched.
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.stroke = this.stroke;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.renderLine(this.x1, this.y1, this.x2, this.y2, this.clipping, this.transform);
        }
    }
}
