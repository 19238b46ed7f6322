/*
 * Stateless builder that creates a radial Cartesian coordinate-system view for a layout view and
 * definition. Its single shared instance is the view builder that
 * _RadialCartesianCoordinateSystemDefinition hands to its base class.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _RadialCartesianCoordinateSystemViewBuilder : GrapeCity.DataVisualization.Chart.ICoordinateSystemViewBuilder
	{
		/// <summary>
		/// Returns a new view on every call; nothing is cached.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.ICoordinateSystemView _buildCoordinateSystemView(GrapeCity.DataVisualization.Chart.ILayoutView layoutView, GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition definition)
		{
			return new GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemView<GrapeCity.DataVisualization.Chart.ILayoutView>(layoutView, definition);
		}
		/// <summary>
		/// Shared instance used by the radial definition.
		/// </summary>
		public static readonly GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemViewBuilder _viewBuilder = new GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemViewBuilder();
	}
}
