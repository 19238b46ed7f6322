/*
 * Turns a target rectangle and a caller style into a box symbol. The box shape copies the
 * rectangle's center and size. The style starts from built defaults, and the caller's style is
 * then applied over it.
 */
using ds = dp;
using dt = dq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class BoxSymbolDefinition : ISymbolDefinition
	{
		public string type { get; private set; }

		public BoxSymbolDefinition()
		{
			this.type = dt.j("", 63388);
		}

		public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
		{
			var box = new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, ds.d(0));

			var _style = _StyleUtility._buildStyle(null, null, null, null, ds.a(1), null, null);
			_StyleUtility._applyAllStyle(_style, style);

			// With no angle the matrix stays null, so the symbol carries no rotation; otherwise it
			// is rotated about the rectangle's center.
			IMatrix matrix = null;
			if(angle != null)
			{
				matrix = new Matrix(null);
				matrix.rotate(angle.Value * Math.PI / ds.d(19), rectangle.center);
			}

			return new BoxSymbol(box, _style, matrix, rectangle);
		}
	}
}
