/*
 * Draws an image placed in a box given by left, top, width and height. From the style, only the
 * fill opacity is taken. It is stored as opacity and written to the engine's fillOpacity just
 * before the image is rendered with the element's clipping and transform.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageRenderEngineElement : _RenderEngineElement, IImageRenderEngineElement
    {
        public _ImageRenderEngineElement(
            IRenderEngineElementParent parent,
            IImageInfo image,
            double left,
            double top,
            double width,
            double height,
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
            // The image and its box have private setters and are fixed after construction.
            this.image = image;
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;

            // Images use the fill opacity setting. The style's fill colour and all its stroke
            // settings are ignored.
            this.opacity = style.fillOpacity;
        }

        public IImageInfo image
        {
            get;
            private set;
        }

        public double left
        {
            get;
            private set;
        }

        public double top
        {
            get;
            private set;
        }

        public double width
        {
            get;
            private set;
        }

        public double height
        {
            get;
            private set;
        }

        public double? opacity
        {
            get;
            set;
        }

        public override void draw(IRenderEngineApi renderEngine)
        {
            // This must be set before renderImage so the engine's fill opacity belongs to this
            // image rather than to the previous element. A null value is passed through as is.
            renderEngine.fillOpacity = this.opacity;
            renderEngine.renderImage(this.image, this.left, this.top, this.width, this.height, this.clipping, this.transform);
        }
    }
}
