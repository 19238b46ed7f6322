/*
 * Base for chart symbols: it holds a style, an optional rotation matrix and a bounding rectangle.
 * Rendering applies the style, and hit tests use the rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class Symbol : ISymbol
    {
        public IStyle style { get; private set; }
        public IMatrix matrix { get; set; }
        protected readonly IRectangle _rectangle;

        public Symbol(IStyle style, IMatrix matrix, IRectangle rectangle)
        {
            this.style = style;
            this.matrix = matrix;
            _rectangle = rectangle;
        }

        public virtual void render(IRender render, IRenderContext context)
        {
            _StyleUtility._applyStyle(render, style);
        }

        public virtual bool contains(IPoint point)
        {
            // Hit testing uses the bounding rectangle, not the drawn outline, and a symbol with no
            // rectangle is never hit.
            return _rectangle != null ? _rectangle.contains(point) : false;
        }
    }
}
