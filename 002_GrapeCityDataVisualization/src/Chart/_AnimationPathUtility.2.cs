/*
 * Builds the path geometry used to animate chart shapes: rectangles, donut segments and funnel
 * outlines, each either as one outline or as a "ring" made of two outlines in a single path. Each
 * single-outline builder collects move, line, curve, arc and close commands from the shared
 * default command builder, then hands the list to the default path builder. The rectangle and
 * donut ring builders call their single-outline builder twice, turn both paths into expression
 * strings, join the strings and parse the result back into one path. When a border radius is given
 * and not empty, per-corner radii are first converted to pixels with one ratio that all four
 * corners share.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// All members are static and keep no state between calls; they depend only on the default path
    /// and command builders.
    /// </summary>
    public class _AnimationPathUtility
    {
        /// <summary>
        /// Both rectangles use the same border radius option, so their corners are sized against
        /// each rectangle's own width and height.
        /// </summary>
        public static IPath _buildRectangleRingWithBorderRadius(IRectangle inside, IRectangle outside, IBorderRadiusOption borderRadius)
        {
            var outsidePath = _AnimationPathUtility._buildRectangleWithBorderRadius(outside.left, outside.top, outside.width, outside.height, borderRadius);
            var insidePath = _AnimationPathUtility._buildRectangleWithBorderRadius(inside.left, inside.top, inside.width, inside.height, borderRadius);
            // Going through expression strings lets two finished paths be joined into one path
            // with two closed subpaths, outside first.
            var exp1 = _PathCommandUtility._getPathExpression(outsidePath);
            var exp2 = _PathCommandUtility._getPathExpression(insidePath);
            return _PathBuilder._defaultPathBuilder._buildPathFromExpression(exp1 + exp2);
        }

        /// <summary>
        /// Corners are cut by quadratic curves whose control point is the rectangle's own corner,
        /// so each rounded corner is an approximation, not a true elliptical arc.
        /// </summary>
        public static IPath _buildRectangleWithBorderRadius(double x, double y, double w, double h, IBorderRadiusOption borderRadius)
        {
            List<IPathCommand> cmds = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            // The outline is treated as square-cornered when the option is null or when both its
            // horizontal and vertical radius options are empty.
            if (borderRadius == null || (_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) && _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)))
            {
                // The square outline starts at (x, y) and runs top edge, right edge, bottom edge,
                // then closes back along the left edge.
                cmds.push(pathCommandBuilder._buildMoveToPathCommand(x, y));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x + w, y));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x + w, y + h));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x, y + h));
                cmds.push(pathCommandBuilder._buildClosePathCommand());
            }
            else
            {
                // A single ratio for all corners is worked out from the whole option and the box
                // size, and then applied to every corner below.
                var outsideRadius = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, w, h);
                // If one axis option is null while the other is set, that axis passes null corner
                // values into the pixel conversion.
                var tlh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topLeft : null;
                var trh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topRight : null;
                var blh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomLeft : null;
                var brh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomRight : null;
                var tlv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topLeft : null;
                var trv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topRight : null;
                var blv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomLeft : null;
                var brv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomRight : null;
                // Horizontal radii are measured against the width and vertical radii against the
                // height, so each corner can be elliptical.
                var tlRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(tlh, w, outsideRadius);
                var tlRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(tlv, h, outsideRadius);
                var trRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(trh, w, outsideRadius);
                var trRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(trv, h, outsideRadius);
                var brRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(brh, w, outsideRadius);
                var brRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(brv, h, outsideRadius);
                var blRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(blh, w, outsideRadius);
                var blRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(blv, h, outsideRadius);
                // Example, with x = 0, y = 0, w = 100, h = 50 and every corner at 10 px: move to
                // (10,0), line to (90,0), curve through (100,0) to (100,10), line to (100,40),
                // curve through (100,50) to (90,50), and so on round to (10,0).
                cmds.push(pathCommandBuilder._buildMoveToPathCommand(x + tlRadiusX, y));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x + w - trRadiusX, y));
                // The control point (x + w, y) is the top-right corner itself; the curve ends
                // trRadiusY down the right edge.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y, x + w, y + trRadiusY));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x + w, y + h - brRadiusY));
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y + h, x + w - brRadiusX, y + h));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x + blRadiusX, y + h));
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y + h, x, y + h - blRadiusY));
                cmds.push(pathCommandBuilder._buildLineToPathCommand(x, y + tlRadiusY));
                // This last curve ends exactly at the move-to point, so the close command adds no
                // visible segment.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y, x + tlRadiusX, y));
                cmds.push(pathCommandBuilder._buildClosePathCommand());
            }
        
            return _PathBuilder._defaultPathBuilder._buildPath(cmds);
        }

        /// <summary>
        /// Two segments are built on the same centre, angles and border radius, one from the inside
        /// radius pair and one from the outside pair; their expressions are joined with the
        /// inside-pair segment first.
        /// </summary>
        public static IPath _buildDonutSegmentRingWithBorderRadius(double cx, double cy, double insideRadius, double insideInnerRadius, double outsideRadius, double outsideInnerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius)
        {
            var outsidePath = _AnimationPathUtility._buildDonutSegmentWithBorderRadius(cx, cy, insideRadius, insideInnerRadius, startAngle, sweepAngle, borderRadius);
            var insidePath = _AnimationPathUtility._buildDonutSegmentWithBorderRadius(cx, cy, outsideRadius, outsideInnerRadius, startAngle, sweepAngle, borderRadius);
            var exp1 = _PathCommandUtility._getPathExpression(outsidePath);
            var exp2 = _PathCommandUtility._getPathExpression(insidePath);
            return _PathBuilder._defaultPathBuilder._buildPathFromExpression(exp1 + exp2);
        }

        /// <summary>
        /// Angles are used as radians, since meanRadius * sweepAngle below is taken as an arc
        /// length. Radial edges lie at startAngle and endAngle = startAngle + sweepAngle.
        /// </summary>
        public static IPath _buildDonutSegmentWithBorderRadius(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius)
        {
            List<IPathCommand> cmds = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            // Same null-or-empty test as the rectangle builder, choosing sharp corners.
            if (borderRadius == null || (_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) && _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)))
            {
                // Sharp case: start on the inner circle at the end angle, go out along the end
                // edge, back along the outer arc, in along the start edge, and forward along the
                // inner arc.
                double endAngle = startAngle + sweepAngle;
                var point0 = DrawingFactory.buildPoint(cx, cy);
                point0.x += innerRadius * Math.cos(endAngle);
                point0.y += innerRadius * Math.sin(endAngle);
                cmds.push(pathCommandBuilder._buildMoveToPathCommand(point0.x, point0.y));
                var point1 = DrawingFactory.buildPoint(cx, cy);
                point1.x += radius * Math.cos(endAngle);
                point1.y += radius * Math.sin(endAngle);
                cmds.push(pathCommandBuilder._buildLineToPathCommand(point1.x, point1.y));
                double bigRadius = radius;
                if (bigRadius != 0)
                {
                    // The outer arc starts at endAngle with a sweep of -sweepAngle, so it runs
                    // back to startAngle; for a positive sweep the flag comes out as 1.
                    double angle = startAngle - endAngle;
                    var largeArcFlag = angle < 0 ? 1 : 0;
                    cmds.push(pathCommandBuilder._buildCanvasArcToPathCommand(bigRadius, bigRadius, 0, cx, cy, endAngle, angle, largeArcFlag));
                }
                // With innerRadius 0 this point and point0 are both the centre, so the shape
                // becomes a pie wedge.
                var point3 = DrawingFactory.buildPoint(cx, cy);
                point3.x += innerRadius * Math.cos(startAngle);
                point3.y += innerRadius * Math.sin(startAngle);
                cmds.push(pathCommandBuilder._buildLineToPathCommand(point3.x, point3.y));
                double smallRadius = innerRadius;
                // A zero inner radius skips the inner arc, leaving only the line to the centre
                // before the close.
                if (smallRadius != 0)
                {
                    double angle = endAngle - startAngle;
                    var largeArcFlag = angle < 0 ? 1 : 0;
                    cmds.push(pathCommandBuilder._buildCanvasArcToPathCommand(smallRadius, smallRadius, 0, cx, cy, startAngle, angle, largeArcFlag));
                }
                cmds.push(pathCommandBuilder._buildClosePathCommand());
            }
            else
            {
                // Rounded case: the segment is treated like a rectangle whose width is the ring
                // thickness and whose height is the arc length at the mean radius.
                double meanRadius = (radius + innerRadius) * 0.5;
                double bigArcLen = meanRadius * sweepAngle;
                // Despite its name, outsideRadius here holds the ring thickness, radius -
                // innerRadius, which is the span the horizontal corner radii are measured against.
                double outsideRadius = radius - innerRadius;
                // The ratio is taken with thickness as width and mid-arc length as height,
                // matching how the rectangle builder passes w and h.
                var donutSegmentRadiusRatio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, outsideRadius, bigArcLen);
                var tlh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topLeft : null;
                var trh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topRight : null;
                var blh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomLeft : null;
                var brh = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomRight : null;
                var tlv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topLeft : null;
                var trv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topRight : null;
                var blv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomLeft : null;
                var brv = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomRight : null;
                // X radii move corner points radially along the straight edges; Y radii move them
                // along the arcs and are turned into angles below.
                var tlRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(tlh, outsideRadius, donutSegmentRadiusRatio);
                var tlRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(tlv, bigArcLen, donutSegmentRadiusRatio);
                var trRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(trh, outsideRadius, donutSegmentRadiusRatio);
                var trRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(trv, bigArcLen, donutSegmentRadiusRatio);
                var brRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(brh, outsideRadius, donutSegmentRadiusRatio);
                var brRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(brv, bigArcLen, donutSegmentRadiusRatio);
                var blRadiusX = _BorderRadiusExtension._getCssPixelValueWithRatio(blh, outsideRadius, donutSegmentRadiusRatio);
                var blRadiusY = _BorderRadiusExtension._getCssPixelValueWithRatio(blv, bigArcLen, donutSegmentRadiusRatio);
                double endAngle = startAngle + sweepAngle;
                // Because startAngle + bigArcLen / meanRadius equals endAngle, angle1 is endAngle
                // pulled back by tlRadiusY / meanRadius, and angle2 likewise by trRadiusY.
                double angle1 = startAngle + (bigArcLen - tlRadiusY) / meanRadius;
                double angle2 = startAngle + (bigArcLen - trRadiusY) / meanRadius;
                // angle3 and angle4 push past startAngle by the bottom corners' Y radii. Example:
                // radius 100, innerRadius 50, start 0, sweep π/2 gives meanRadius 75; a Y radius
                // of 15 puts angle3 at 0.2 and angle1 at about 1.371.
                double angle3 = startAngle + blRadiusY / meanRadius;
                double angle4 = startAngle + brRadiusY / meanRadius;
                var point0 = DrawingFactory.buildPoint(cx, cy);
                // Corner names map onto the segment as follows: top is the end-angle edge, left is
                // the outer circle, right is the inner circle. So the top-left corner sits at the
                // outer end.
                point0.x += (radius - tlRadiusX) * Math.cos(endAngle);
                point0.y += (radius - tlRadiusX) * Math.sin(endAngle);
                cmds.push(pathCommandBuilder._buildMoveToPathCommand(point0.x, point0.y));
                var point1 = DrawingFactory.buildPoint(cx, cy);
                // The end edge runs inward from radius - tlRadiusX to innerRadius + trRadiusX,
                // leaving room for both corner curves.
                point1.x += (innerRadius + trRadiusX) * Math.cos(endAngle);
                point1.y += (innerRadius + trRadiusX) * Math.sin(endAngle);
                cmds.push(pathCommandBuilder._buildLineToPathCommand(point1.x, point1.y));
                var point2 = DrawingFactory.buildPoint(cx, cy);
                point2.x += innerRadius * Math.cos(endAngle);
                point2.y += innerRadius * Math.sin(endAngle);
                var point3 = DrawingFactory.buildPoint(cx, cy);
                point3.x += innerRadius * Math.cos(angle2);
                point3.y += innerRadius * Math.sin(angle2);
                // The top-right corner curve uses the exact inner corner at endAngle as its
                // control point and lands on the inner circle at angle2, where the inner arc
                // begins.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(point2.x, point2.y, point3.x, point3.y));
                double smallRadius = innerRadius;
                if (smallRadius != 0)
                {
                    // The inner arc starts at angle2 with sweep angle4 - angle2, so it runs
                    // backwards toward the start angle and stops trRadiusY and brRadiusY short of
                    // the two ends.
                    double angle = angle4 - angle2;
                    var largeArcFlag = angle < 0 ? 1 : 0;
                    cmds.push(pathCommandBuilder._buildCanvasArcToPathCommand(smallRadius, smallRadius, 0, cx, cy, angle2, angle, largeArcFlag));
                }
                var point4 = DrawingFactory.buildPoint(cx, cy);
                point4.x += innerRadius * Math.cos(startAngle);
                point4.y += innerRadius * Math.sin(startAngle);
                var point5 = DrawingFactory.buildPoint(cx, cy);
                point5.x += (innerRadius + brRadiusX) * Math.cos(startAngle);
                point5.y += (innerRadius + brRadiusX) * Math.sin(startAngle);
                // Bottom-right corner: from the inner arc's end at angle4, curve through the inner
                // corner at startAngle out to brRadiusX along the start edge.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(point4.x, point4.y, point5.x, point5.y));
                var point6 = DrawingFactory.buildPoint(cx, cy);
                point6.x += (radius - blRadiusX) * Math.cos(startAngle);
                point6.y += (radius - blRadiusX) * Math.sin(startAngle);
                // The start edge runs outward to brRadiusX... short of nothing: it stops blRadiusX
                // inside the outer circle.
                cmds.push(pathCommandBuilder._buildLineToPathCommand(point6.x, point6.y));
                var point7 = DrawingFactory.buildPoint(cx, cy);
                point7.x += radius * Math.cos(startAngle);
                point7.y += radius * Math.sin(startAngle);
                var point8 = DrawingFactory.buildPoint(cx, cy);
                point8.x += radius * Math.cos(angle3);
                point8.y += radius * Math.sin(angle3);
                // Bottom-left corner: curve through the outer corner at startAngle onto the outer
                // circle at angle3.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(point7.x, point7.y, point8.x, point8.y));
                double bigRadius = radius;
                if (bigRadius != 0)
                {
                    // The outer arc runs forward from angle3 to angle1, so its flag is 0 when
                    // angle1 exceeds angle3.
                    double angle = angle1 - angle3;
                    var largeArcFlag = angle < 0 ? 1 : 0;
                    cmds.push(pathCommandBuilder._buildCanvasArcToPathCommand(bigRadius, bigRadius, 0, cx, cy, angle3, angle, largeArcFlag));
                }
                var point9 = DrawingFactory.buildPoint(cx, cy);
                point9.x += radius * Math.cos(endAngle);
                point9.y += radius * Math.sin(endAngle);
                // Top-left corner: curve through the outer corner at endAngle back to point0, so
                // the outline closes where it began.
                cmds.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(point9.x, point9.y, point0.x, point0.y));
                cmds.push(pathCommandBuilder._buildClosePathCommand());
            }
            return _PathBuilder._defaultPathBuilder._buildPath(cmds);
        }

        /// <summary>
        /// Takes no radius option; every edge of both polygons is a straight line through its six
        /// named points.
        /// </summary>
        public static IPath _buildFunnelRingWithBorderRadius(_FunnelPolygon inside, _FunnelPolygon outside)
        {
            List<IPathCommand> cmds = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            // The outline runs top edge, right side through the neck, bottom edge, then left side
            // through the neck back to the top.
            cmds.push(pathCommandBuilder._buildMoveToPathCommand(outside.leftTop.x, outside.leftTop.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.rightTop.x, outside.rightTop.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.rightNeck.x, outside.rightNeck.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.rightBottom.x, outside.rightBottom.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.leftBottom.x, outside.leftBottom.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.leftNeck.x, outside.leftNeck.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(outside.leftTop.x, outside.leftTop.y));
            cmds.push(pathCommandBuilder._buildClosePathCommand());
            // The inner polygon is added as a second closed subpath in the same command list and
            // traced in the same direction as the outer one.
            cmds.push(pathCommandBuilder._buildMoveToPathCommand(inside.leftTop.x, inside.leftTop.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.rightTop.x, inside.rightTop.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.rightNeck.x, inside.rightNeck.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.rightBottom.x, inside.rightBottom.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.leftBottom.x, inside.leftBottom.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.leftNeck.x, inside.leftNeck.y));
            cmds.push(pathCommandBuilder._buildLineToPathCommand(inside.leftTop.x, inside.leftTop.y));
            cmds.push(pathCommandBuilder._buildClosePathCommand());
            return _PathBuilder._defaultPathBuilder._buildPath(cmds);
        }
    }
}
