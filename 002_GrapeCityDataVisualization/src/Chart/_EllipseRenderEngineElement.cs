/*
 * Draws an ellipse, using a center, two radii and the fill and stroke settings taken from a style
 * when the element is built. The style object is read only in the constructor: its values are
 * copied into the element's own properties, and draw uses those properties rather than the style.
 * Drawing writes all seven paint settings to the engine and then asks it to render the ellipse
 * with the element's clipping and transform.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EllipseRenderEngineElement : _RenderEngineElement, IEllipseRenderEngineElement
    {
        public _EllipseRenderEngineElement(
            IRenderEngineElementParent parent,
            double cx,
            double cy,
            double rx,
            double ry,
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
            // Geometry has private setters and is fixed after construction, while the paint
            // settings below stay publicly settable.
            this.cx = cx;
            this.cy = cy;
            this.rx = rx;
            this.ry = ry;
            // Nullable style values are copied as they are, so a null here reaches the engine
            // unchanged when the ellipse is drawn.
            this.fillOpacity = style.fillOpacity;
            this.fill = style.fill;
            this.strokeOpacity = style.strokeOpacity;
            this.stroke = style.stroke;
            this.strokeWidth = style.strokeWidth;
            this.strokeDasharray = style.strokeDasharray;
            this.scalingStroke = style.scalingStroke;
        }

        public double cx
        {
            get;
            private set;
        }

        public double cy
        {
            get;
            private set;
        }

        public double rx
        {
            get;
            private set;
        }

        public double ry
        {
            get;
            private set;
        }

        public double? fillOpacity
        {
            get;
            set;
        }

        public IColor fill
        {
            get;
            set;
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
            // Every paint setting is reassigned, null ones included, so values an earlier element
            // wrote to the engine are overwritten. All of these assignments must come before
            // renderEllipse.
            renderEngine.fillOpacity = this.fillOpacity;
            renderEngine.stroke = this.stroke;
            renderEngine.strokeOpacity = this.strokeOpacity;
            renderEngine.strokeWidth = this.strokeWidth;
            renderEngine.fill = this.fill;
            renderEngine.scalingStroke = this.scalingStroke;
            renderEngine.strokeDasharray = this.strokeDasharray;
            renderEngine.renderEllipse(
                this.cx,
                this.cy,
                this.rx,
                this.ry,
                this.clipping,
                this.transform
            );
        }
    }
}
