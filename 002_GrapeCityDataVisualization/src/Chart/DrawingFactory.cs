/*
 * Static helpers that build points, sizes and rectangles, handing callers the interface types
 * rather than the concrete classes behind them.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class DrawingFactory
	{
		public static IPoint buildPoint(double x, double y)
		{
			return new _Point(x, y);
		}

		public static ISize buildSize(double width, double height)
		{
			return new _Size(width, height);
		}

		public static IRectangle buildRectangle(double left, double top, double width, double height)
		{
			return new _Rectangle(left, top, width, height);
		}
	}
}
