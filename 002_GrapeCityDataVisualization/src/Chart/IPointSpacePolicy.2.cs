/*
 * Applies spacing between points. It reports the space amount and builds tree map rectangles,
 * donut segments and donut rings with that space applied. It also computes donut shapes before and
 * after spacing and places a point on a spaced donut shape.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointSpacePolicy
    {
        double _getSpace();

        IRectangle _calcTreeMapPointLayoutRectangleWithSpace(IRectangle rect, IRectangle parentRect);

        /// <summary>
        /// Both donut builders take a border radius option last; the ring form takes separate
        /// radius pairs for its inside and outside parts.
        /// </summary>
        IPath _buildDonutSegmentWithSpace(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius);

        IPath _buildDonutSegmentRingWithSpace(double cx, double cy, double insideRadius, double insideInnerRadius, double outsideRadius, double outsideInnerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius);

        /// <summary>
        /// The before and after calculators form a pair: one takes shape geometry, the other view
        /// geometry, and both return an IDonutShape.
        /// </summary>
        IDonutShape _calculateDonutShapeInfoBeforeSpace(double shapeCenterX, double shapeCenterY, double shapeRadius, double shapeInnerRadius, double shapeStartAngle, double shapeSweepAngle);
        IDonutShape _calculateDonutShapeInfoAfterSpace(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle);

        IPoint _getPointCoordOnDonutShapeWithSpace(double pointAngle, double pointRadius, double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle);
    }
}
