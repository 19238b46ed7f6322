/*
 * Declares two donut shape contracts with the same geometry accessors: center, outer and inner
 * radius, start angle and sweep angle. The first also returns the center coordinates separately,
 * and the second adds a style.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IDonutGraphicsShape : IGraphicsShape
	{
		double _getCenterX();
		double _getCenterY();

		IPoint _getCenter();
		double _getRadius();
		double _getInnerRadius();
		double _getStartAngle();
		double _getSweepAngle();
	}

	public interface IDonutGraphicsShape1 : IGraphicsShape1, IWithStyle
	{
		IPoint _getCenter();
		double _getRadius();
		double _getInnerRadius();
		double _getStartAngle();
		double _getSweepAngle();
	}
}
