namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSymbol : ISymbol
    {
        IStyle _style;

        IMatrix _matrix;

        protected readonly IRectangle _rectangle;

        public IStyle style
        {
            get { return _style; }
            private set { _style = value; }
        }

        public IMatrix matrix
        {
            get { return _matrix; }
            set { _matrix = value; }
        }

        public _BaseSymbol(IStyle style, IMatrix matrix, IRectangle rectangle)
        {
            this.style = style;
            _rectangle = rectangle;
            this.matrix = matrix;
        }

        public virtual void render(IRender render, IRenderContext context)
        {
            _StyleUtility._applyStyle(render, style);
        }

        public virtual bool contains(IPoint point)
        {
            if (_rectangle != null)
            {
                return _rectangle.contains(point);
            }
            return dp.a(0) != 0;
        }
    }
}
