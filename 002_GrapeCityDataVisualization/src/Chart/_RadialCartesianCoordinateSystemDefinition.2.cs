/*
 * Coordinate-system definition of type "CartesianRadial". It forwards the layout and alignments to
 * the base definition together with the shared radial view builder, so views built from it are
 * radial Cartesian views.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;
	using System.Text.Json;

	public class _RadialCartesianCoordinateSystemDefinition : GrapeCity.DataVisualization.Chart._BaseCoordinateSystemDefinition
	{
		public const string _type = "CartesianRadial";
		/// <summary>
		/// The shared _viewBuilder decides which view class this definition produces.
		/// </summary>
		public _RadialCartesianCoordinateSystemDefinition(GrapeCity.DataVisualization.Chart.IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.HAlign? hAlign, GrapeCity.DataVisualization.Options.VAlign? vAlign) : 
				base(layoutDefinition, "", hAlign, vAlign, GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemViewBuilder._viewBuilder)
		{

		}
	}
}
