using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the path symbol.
    /// </summary>
    public class _PathSymbol : _BaseSymbol, IPathSymbol
    {
        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        public IPath path { get; private set; }
        /// <summary>
        /// Gets or sets the type of the fill.
        /// </summary>
        /// <value>The type of the fill.</value>
        public PathFillType fillType { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="_PathSymbol"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="style">The style.</param>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="fillType">Type of the fill.</param>
        public _PathSymbol(IPath path, IStyle style, IMatrix matrix, IRectangle rectangle, PathFillType fillType = PathFillType.Nonzero)
            : base(style, matrix, rectangle)
        {
            this.path = path;
            this.fillType = fillType;
        }

        /// <summary>
        /// Render the path symbol.
        /// </summary>
        /// <param name="render">The render.</param>
        /// <param name="context">The context.</param>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            render.drawPath(this.path, this.fillType, LineCap.butt, LineJoin.miter, null, matrix);
            render.restoreTransform();
        }

        /// <summary>
        /// Determines whether the specified point contains the path.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns><c>true</c> if the specified point contains the path; otherwise, <c>false</c>.</returns>
        public override bool contains(IPoint point)
        {
            if (!base.contains(point))
            {
                return false;
            }
            point = DrawingFactory.buildPoint(point.x - this._rectangle.left, point.y - this._rectangle.top);
            double strokeWidth = 0;
            if (this.style != null && this.style.strokeWidth != null)
            {
                strokeWidth = this.style.strokeWidth.Value;
            }
            var boundRectangle = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(this.path);
            var v = DrawingFactory.buildPoint((point.x - this._rectangle.width / 2) / this.matrix.values[0] + boundRectangle.center.x, (point.y - this._rectangle.height / 2) / this.matrix.values[3] + boundRectangle.center.y);
            if (!_PathUtil._contain(this.path, v.x, v.y))
            {
                return _PathUtil._containStroke(this.path, strokeWidth, v.x, v.y);
            }
            return true;
        }
    }
}
