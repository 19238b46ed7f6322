namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the symbol in the shape of a plus.
    /// </summary>
    public class _PlusSymbol : _BaseSymbol, IPlusSymbol
    {
        /// <summary>
        /// Gets or sets the line1.
        /// </summary>
        /// <value>The line1.</value>
        public IPolylineShape plusLine1 { get; private set; }
        /// <summary>
        /// Gets or sets the line2.
        /// </summary>
        /// <value>The line2.</value>
        public IPolylineShape plusLine2 { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="_PlusSymbol"/> class.
        /// </summary>
        /// <param name="line1">The line1.</param>
        /// <param name="line2">The line2.</param>
        /// <param name="style">The style.</param>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rectangle">The rectangle.</param>
        public _PlusSymbol(IPolylineShape line1, IPolylineShape line2, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.plusLine1 = line1;
            this.plusLine2 = line2;
        }

        /// <summary>
        /// Render the symbol.
        /// </summary>
        /// <param name="render">The render.</param>
        /// <param name="context">The context.</param>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            if (this.plusLine1.points.Count >= 2)
            {
                var p1 = this.plusLine1.points[0], p2 = this.plusLine1.points[1];
                render.drawLine(p1.x, p1.y, p2.x, p2.y, null, this.matrix);
            }
            if (this.plusLine2.points.Count >= 2)
            {
                var p1 = this.plusLine2.points[0], p2 = this.plusLine2.points[1];
                render.drawLine(p1.x, p1.y, p2.x, p2.y, null, this.matrix);
            }

            render.restoreTransform();
        }
    }
}
