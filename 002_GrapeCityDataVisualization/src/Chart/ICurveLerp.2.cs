/*
 * Declares a curve that maps a parameter t to an interpolated value.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface ICurveLerp
	{
		double _lerp(double t);
	}
}
