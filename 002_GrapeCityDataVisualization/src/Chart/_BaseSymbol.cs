/*
 * Abstract base for drawable symbols: render applies the symbol's style to the renderer, and
 * contains hit-tests a point against the rectangle given at construction, which can differ from
 * the shape actually drawn.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSymbol : ISymbol
    {
        public IStyle style { get; private set; } = null!;
        public IMatrix matrix { get; set; } = null!;
        protected readonly IRectangle _rectangle;
        public _BaseSymbol(IStyle style, IMatrix matrix, IRectangle rectangle)
        {
            this.style = style;
            this.matrix = matrix;
            _rectangle = rectangle;
        }
        public virtual void render(IRender render, IRenderContext context)
        {
            _StyleUtility._applyStyle(render, this.style);
        }

        /// <summary>
        /// A null rectangle makes every point a miss.
        /// </summary>
        public virtual bool contains(IPoint point)
        {
            if (_rectangle != null)
            {
                return _rectangle.contains(point);
            }
            return false;
        }
    }
}
