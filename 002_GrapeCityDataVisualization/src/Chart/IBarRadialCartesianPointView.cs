/*
 * Declares a radial bar point view that is also a donut shape and takes part in update, scale and
 * ripple animations. It maps angle and radius to a coordinate, tests whether a point lies in a
 * radial bar, and computes donut shape info from view geometry.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarRadialCartesianPointView : IBarCartesianPointView,
        IGraphicsShapeView,
        IUpdateAnimationGraphicsShapeView,
        IAnimationGraphicsShapeView,
        IScaleAnimationGraphicsShapeView,
        IPathRippleAnimationGraphicsShapeView,
        IDonutGraphicsShape1
    {
        IPoint _getPointCoordOnDonutShape(double pointAngle, double pointRadius);

        /// <summary>
        /// The test is given the full geometry: center, outer and inner radius, start angle and
        /// sweep angle.
        /// </summary>
        bool _checkRadialBarContains(IPoint point, IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle);

        /// <summary>
        /// Takes plain doubles for the center, radii and angles, and returns an IDonutShape.
        /// </summary>
        IDonutShape _calculateDonutShapeInfo(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle);
    }
}
