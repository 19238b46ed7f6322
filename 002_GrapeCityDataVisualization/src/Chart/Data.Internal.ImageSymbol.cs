namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the symbol with image.
    /// </summary>
    public class _ImageSymbol : _BaseSymbol, IImageSymbol
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="_ImageSymbol"/> class.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="style">The style.</param>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rectangle">The rectangle.</param>
        public _ImageSymbol(IImageInfo image, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.image = image;
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public IImageInfo image { get; private set; }

        /// <summary>
        /// Try to render the symbol.
        /// </summary>
        /// <param name="render">The render.</param>
        /// <param name="context">The context.</param>
        public override void render(IRender render, IRenderContext context)
        {
            if (this.image != null)
            {
                render.beginTransform();
                base.render(render, context);
                var r = this._rectangle;
                render.drawImage(this.image, r.left, r.top, r.width, r.height, null, this.matrix);
                render.restoreTransform();
            }
        }
    }
}
