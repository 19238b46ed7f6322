/*
 * Holds one shared IColor comparer, which pattern colors use to compare background colors.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _ColorEqualityComparer : _ObjectEqualityComparer<IColor>
	{
		public static readonly _ColorEqualityComparer _colorEqualityComparer = new _ColorEqualityComparer();
	}
}
