namespace GrapeCity.DataVisualization.Chart
{
    public class _DotSymbol : _BaseSymbol, IDotSymbol
    {
        private IArcShape _dot;

        public IArcShape dot
        {
            get
            {
                return this._dot;
            }
            private set
            {
                this._dot = value;
            }
        }

        public _DotSymbol(IArcShape dot, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.dot = dot;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            render.drawEllipse(dot.center.x, dot.center.y, dot.xRadius, dot.yRadius, null, matrix);
            render.restoreTransform();
        }
    }
    public class _DotSymbolDefinition : ISymbolDefinition
    {
        private string _type;

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public _DotSymbolDefinition()
        {
            type = "dot";
        }
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            var shape = new _ArcShape(rectangle.center, rectangle.width / 8, rectangle.height / 8, 0, 0, _Utility._PI2);
            var finalStyle = _StyleUtility._buildStyle(null, null, null, null, 1);
            _StyleUtility._applyAllStyle(finalStyle, style);

            IMatrix m = null;
            if (angle != null)
            {
                m = new Matrix();
                m.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }
            return new _DotSymbol(shape, finalStyle, m,rectangle);
        }
    }
}
