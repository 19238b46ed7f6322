/*
 * Holds the type strings for horizontal and vertical parallel XY coordinate systems.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _XyParallelCoordinateSystemTypes
	{
		public const string _horizontalType = "HorizontalParallelXy";
		public const string _verticalType = "VerticalParallelXy";
	}
}
