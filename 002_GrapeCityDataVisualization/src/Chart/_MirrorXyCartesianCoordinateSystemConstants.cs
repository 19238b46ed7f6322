/*
 * Holds the layout type string that mirror XY views report and the mirror layout policy checks
 * for.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorXyCartesianCoordinateSystemConstants
	{
		public const string _layoutType = "MirrorXy";
	}
}
