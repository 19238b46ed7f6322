/*
 * Declares an ellipse graphics shape given by its center coordinates and its x and y radii.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IEllipseGraphicsShape : IGraphicsShape
	{
		double _getCenterX();
		double _getCenterY();
		double _getRadiusX();
		double _getRadiusY();
	}
}
