/*
 * Policy for the space applied to points. _getSpace returns the amount, and the other methods
 * apply it to tree map rectangles, donut segment and ring paths, donut shape info and point
 * coordinates on a donut.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointSpacePolicy
    {
        double _getSpace();

        /// <summary>
        /// Takes the point's rectangle and its parent rectangle and returns the rectangle with the
        /// space applied.
        /// </summary>
        IRectangle _calcTreeMapPointLayoutRectangleWithSpace(IRectangle rect, IRectangle parentRect);

        /// <summary>
        /// Builds a donut segment path from a center, an outer and inner radius, and start and
        /// sweep angles, applying the space and the given border radius option.
        /// </summary>
        IPath _buildDonutSegmentWithSpace(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius);

        /// <summary>
        /// The ring variant takes inside and outside radius pairs in place of a single radius pair.
        /// </summary>
        IPath _buildDonutSegmentRingWithSpace(double cx, double cy, double insideRadius, double insideInnerRadius, double outsideRadius, double outsideInnerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius);

        /// <summary>
        /// Both of the Before and After methods return donut shape info, one working from shape
        /// values and the other from view values.
        /// </summary>
        IDonutShape _calculateDonutShapeInfoBeforeSpace(double shapeCenterX, double shapeCenterY, double shapeRadius, double shapeInnerRadius, double shapeStartAngle, double shapeSweepAngle);

        IDonutShape _calculateDonutShapeInfoAfterSpace(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle);

        IPoint _getPointCoordOnDonutShapeWithSpace(double pointAngle, double pointRadius, double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle);
    }
}
