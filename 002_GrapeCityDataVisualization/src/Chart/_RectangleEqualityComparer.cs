/*
 * Provides one shared comparer instance for rectangles through the base object comparer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleEqualityComparer : _ObjectEqualityComparer<IRectangle>
    {
		public static readonly _RectangleEqualityComparer _rectangleEqualityComparer = new _RectangleEqualityComparer();
	}
}
