/*
 * Declares an elliptical clipping region defined by its center cx, cy and its radii rx, ry.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IEllipseRegion : IClippingRegion
	{
		double cx { get; }
		double cy { get; }
		double rx { get; }
		double ry { get; }
	}
}
