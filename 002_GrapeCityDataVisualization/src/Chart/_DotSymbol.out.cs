// Copies kept out of the build, moved unchanged from _DotSymbol.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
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
            // The dot is an arc centered on the rectangle with radius arguments of one eighth of
            // its width and height; a 16 by 24 rectangle gives 2 and 3.
            var shape = new _ArcShape(rectangle.center, rectangle.width / 8, rectangle.height / 8, 0, 0, _Utility._PI2);
            var finalStyle = _StyleUtility._buildStyle(null, null, null, null, 1);
            // The caller's style is applied over the base style, so its values win.
            _StyleUtility._applyAllStyle(finalStyle, style);

            IMatrix m = null;
            // The angle is taken in degrees and rotated about the rectangle center; a null angle
            // leaves no transform.
            if (angle != null)
            {
                m = new Matrix();
                m.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }
            return new _DotSymbol(shape, finalStyle, m,rectangle);
        }
    }
}
