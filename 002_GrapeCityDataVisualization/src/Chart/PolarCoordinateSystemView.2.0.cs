/*
 * Hands out a polar coordinate system view for a layout view and a coordinate system definition,
 * through one shared builder instance.
 */
namespace GrapeCity.DataVisualization.Chart
{
}
internal class PolarCoordinateSystemViewBuilder : GrapeCity.DataVisualization.Chart.ICoordinateSystemViewBuilder
{
	public GrapeCity.DataVisualization.Chart.ICoordinateSystemView _buildCoordinateSystemView(GrapeCity.DataVisualization.Chart.ILayoutView ownerView, GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition definition)
	{
		// The definition is cast with "as", so a definition that does not implement
		// IPolarCoordinateSystemDefinition reaches the view as null instead of throwing here.
		return new GrapeCity.DataVisualization.Chart._PolarCoordinateSystemView<GrapeCity.DataVisualization.Chart.IPolarCoordinateSystemDefinition>(ownerView, definition as GrapeCity.DataVisualization.Chart.IPolarCoordinateSystemDefinition);
	}
	/// <summary>
	/// Shared builder; it keeps no state, so one instance can serve every request.
	/// </summary>
	public static readonly PolarCoordinateSystemViewBuilder Instance = new PolarCoordinateSystemViewBuilder();
}
