/*
 * Puts a gap of _space units between drawn points. Treemap rectangles shrink on the sides that do
 * not touch their parent. Donut segments are rebuilt so that each straight edge lies half the gap
 * inside its original radial edge. The donut code rests on two values: the apex distance
 * space/2/sin(sweep/2), where the two inset edges meet on the bisector, and the angular inset of
 * an edge point at a given radius, from __getCentralAngleWhenTwoPointDistanceFromCenterEqual.
 * Segment builders return null for a zero gap or a sweep reaching _Utility._PI2, and
 * __buildDonutSegmentWithSpacePath then falls back to the ungapped builders.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds no state except the gap width, so one instance can serve any number of shapes.
    /// </summary>
    public class _BELROVANPointSpacePolicy : IPointSpacePolicy
    {

        /// <summary>
        /// Gap width in drawing units, set only in the constructor. A value of 0 leaves every
        /// result ungapped: rectangles keep their size, donut shapes are returned unchanged, and
        /// the path and point methods return null.
        /// </summary>
        private readonly double _space;

        public _BELROVANPointSpacePolicy(IPointSpacePolicyPluginArgumentsOption option)
        {
            // A missing option means no gap.
            if (option != null)
            {
                _space = option.space;
            }
            else
            {
                _space = 0;
            }
        }

        public double _getSpace()
        {
            return _space;
        }

        /// <summary>
        /// Each sibling gives up half the gap on each inner side, so two adjacent rectangles end up
        /// a full _space apart. A side within 2 units of the same side of parentRect is treated as
        /// lying on the parent's border and is left flush.
        /// </summary>
        public IRectangle _calcTreeMapPointLayoutRectangleWithSpace(IRectangle rect, IRectangle parentRect)
        {
            // Without a parent the input rectangle itself is returned.
            if (parentRect != null)
            {
                IRectangle result = rect.clone();
                double halfSpace = _space / 2.0;
                double parentLeft = parentRect.left;
                double parentTop = parentRect.top;
                double parentRight = parentRect.right;
                double parentBottom = parentRect.bottom;
                // Absolute tolerance passed to __doubleEqual. With parent left 0, a left of 1.5
                // counts as touching, but a left of 2 is inset.
                double precision = 2.0;
                // An inset left side moves right and the width shrinks, so the right side stays
                // put. For example, with space 4, left 50 and width 100 become left 52 and width
                // 98.
                if (!__doubleEqual(rect.left, parentLeft, precision))
                {
                    result.width -= halfSpace;
                    result.left += halfSpace;
                }
                if (!__doubleEqual(result.top, parentTop, precision))
                {
                    result.height -= halfSpace;
                    result.top += halfSpace;
                }
                // The right and bottom insets only shrink the size, because the position is
                // already settled.
                if (!__doubleEqual(result.right, parentRight, precision))
                {
                    result.width -= halfSpace;
                }
                if (!__doubleEqual(result.bottom, parentBottom, precision))
                {
                    result.height -= halfSpace;
                }
                return result;
            }
            return rect;
        }

        /// <summary>
        /// Returns null when there is no gap to draw or the segment is a full ring, because a
        /// closed ring has no edges to inset; callers treat null as "use another builder". Rounded
        /// corners are used only when at least one radius set is non-empty.
        /// </summary>
        public IPath _buildDonutSegmentWithSpace(double cx, double cy, double radius, double innerRadius, double startAngle, double sweep, IBorderRadiusOption borderRadius)
        {
            if (_space == 0 || sweep >= _Utility._PI2)
            {
                return null;
            }
            if (borderRadius != null)
            {
                if (!_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius)
                    || !_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
                {
                    return __buildDonutSegmentWithBorderRadiusPath(cx, cy, radius, innerRadius, startAngle, sweep, borderRadius);
                }
            }
            return __buildDonutSegmentPath(cx, cy, radius, innerRadius, startAngle, sweep);
        }

        /// <summary>
        /// Each ring goes through the fallback chain separately, so a ring that cannot be gapped is
        /// still drawn. The two path expressions are then joined into one path.
        /// </summary>
        public IPath _buildDonutSegmentRingWithSpace(double cx, double cy, double insideRadius, double insideInnerRadius, double outsideRadius, double outsideInnerRadius, double startAngle, double sweep, IBorderRadiusOption borderRadius)
        {
            var insidePath = __buildDonutSegmentWithSpacePath(cx, cy, insideRadius, insideInnerRadius, startAngle, sweep, borderRadius);
            var outsidePath = __buildDonutSegmentWithSpacePath(cx, cy, outsideRadius, outsideInnerRadius, startAngle, sweep, borderRadius);
            var insideExpression = _PathCommandUtility._getPathExpression(insidePath, false);
            var outsideExpression = _PathCommandUtility._getPathExpression(outsidePath, false);
            return _PathBuilder._defaultPathBuilder._buildPathFromExpression(insideExpression + outsideExpression);
        }

        /// <summary>
        /// Grows a gapped segment back to the shape it was cut from. The apex lies offset =
        /// space/2/sin(sweep/2) from the center along the bisector. The center is moved that far
        /// back (bisector angle + π) and both radii grow by offset; an inner radius of 0 stays 0.
        /// Example: space 2 and sweep π/2 give offset ≈ 1.414, so radius 100 becomes ≈ 101.414.
        /// </summary>
        public IDonutShape _calculateDonutShapeInfoBeforeSpace(double shapeCenterX, double shapeCenterY, double shapeRadius, double shapeInnerRadius, double shapeStartAngle, double shapeSweepAngle)
        {
            // A zero sweep would divide by sin(0). For a full sweep there are no edges to inset.
            if (_space == 0 || shapeSweepAngle == 0 || shapeSweepAngle >= _Utility._PI2)
            {
                return new _DonutShape(DrawingFactory.buildPoint(shapeCenterX, shapeCenterY), shapeRadius, shapeInnerRadius, shapeStartAngle, shapeSweepAngle);
            }
            double offset = _space / 2.0 / Math.sin(shapeSweepAngle / 2.0);
            double radius = shapeRadius + offset;
            double innerRadius = shapeInnerRadius == 0 ? 0 : shapeInnerRadius + offset;
            double startAngle = shapeStartAngle;
            double sweepAngle = shapeSweepAngle;
            double centerX = shapeCenterX + offset * Math.cos(shapeStartAngle + shapeSweepAngle / 2.0 + Math.PI);
            double centerY = shapeCenterY + offset * Math.sin(shapeStartAngle + shapeSweepAngle / 2.0 + Math.PI);
            return new _DonutShape(DrawingFactory.buildPoint(centerX, centerY), radius, innerRadius, startAngle, sweepAngle);
        }

        /// <summary>
        /// Inverse of _calculateDonutShapeInfoBeforeSpace. It moves the center forward along the
        /// bisector and shrinks the radii by the same offset, so applying both methods with one
        /// sweep gives back the original center and radii.
        /// </summary>
        public IDonutShape _calculateDonutShapeInfoAfterSpace(double viewCenterX, double viewCenterY, double viewRadius, double viewInnerRadius, double viewStartAngle, double viewSweepAngle)
        {
            if (_space == 0 || viewSweepAngle == 0 || viewSweepAngle >= _Utility._PI2)
            {
                return new _DonutShape(DrawingFactory.buildPoint(viewCenterX, viewCenterY), viewRadius, viewInnerRadius, viewStartAngle, viewSweepAngle);
            }
            double offset = _space / 2.0 / Math.sin(viewSweepAngle / 2.0);
            double radius = viewRadius - offset;
            double innerRadius = viewInnerRadius == 0 ? 0 : viewInnerRadius - offset;
            double startAngle = viewStartAngle;
            double sweepAngle = viewSweepAngle;
            double centerX = viewCenterX + offset * Math.cos(viewStartAngle + viewSweepAngle / 2.0);
            double centerY = viewCenterY + offset * Math.sin(viewStartAngle + viewSweepAngle / 2.0);
            return new _DonutShape(DrawingFactory.buildPoint(centerX, centerY), radius, innerRadius, startAngle, sweepAngle);
        }

        /// <summary>
        /// Maps a point given in ungapped segment terms onto the gapped segment. Returns null when
        /// the gap or the segment leaves nothing to map.
        /// </summary>
        public IPoint _getPointCoordOnDonutShapeWithSpace(double pointAngle, double pointRadius, double cx, double cy, double radius, double innerRadius, double startAngle, double sweep)
        {
            if (_space == 0 || !__containsDonutSegmentPoint(cx, cy, radius, innerRadius, startAngle, sweep) || sweep >= _Utility._PI2)
            {
                return null;
            }
            double gapRadius = _space / 2.0 / Math.sin(sweep / 2.0);
            // An outer radius at or inside the apex means the inset edges meet beyond the arc, so
            // no visible segment is left.
            if (radius <= gapRadius)
            {
                return null;
            }
            // Fraction of the way from the inner to the outer radius. It is re-applied over the
            // visible radial range, which starts at the inner radius or at the apex, whichever is
            // farther out.
            double ratio = (pointRadius - innerRadius) / (radius - innerRadius);
            double distance;
            if (innerRadius > gapRadius)
            {
                // With the inner radius beyond the apex, this gives back pointRadius itself.
                distance = innerRadius + (radius - innerRadius) * ratio;
            }
            else
            {
                distance = gapRadius + (radius - gapRadius) * ratio;
            }
            // Angular inset of the edge at that distance. At distance = gapRadius (ratio 0 with no
            // inner ring), sin(π − sweep/2) = sin(sweep/2), so the inset is sweep/2 for sweeps up
            // to π: both edges land on the bisector at the apex.
            double gapAngle = __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, distance, sweep);
            double angle = pointAngle;
            // Only points lying exactly on the start or end angle are pulled onto the inset edge.
            // Any other angle is kept as given.
            if (pointAngle == startAngle)
            {
                angle = startAngle + gapAngle;
            }
            else if (pointAngle == startAngle + sweep)
            {
                angle = startAngle + sweep - gapAngle;
            }
            var x = cx + distance * Math.cos(angle);
            var y = cy + distance * Math.sin(angle);
            return DrawingFactory.buildPoint(x, y);
        }

        /// <summary>
        /// Shape-validity test: rejects any NaN input, a non-positive outer radius, a negative
        /// inner radius and a zero sweep. It does not test any point position.
        /// </summary>
        private bool __containsDonutSegmentPoint(double _centerX, double _centerY, double _radius, double _innerRadius, double _startAngle, double _sweepAngle)
        {
            if (Functions.isNaN(_centerX) || Functions.isNaN(_centerY) || Functions.isNaN(_radius) || Functions.isNaN(_innerRadius) || Functions.isNaN(_startAngle) || Functions.isNaN(_sweepAngle))
            {
                return false;
            }
            if (_radius <= 0 || _innerRadius < 0)
            {
                return false;
            }
            if (_sweepAngle == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Strict absolute comparison: with precision 2, values 10 and 11.9 are equal, and 10 and
        /// 12 are not.
        /// </summary>
        private bool __doubleEqual(double a, double b, double precision)
        {
            if (Math.abs(a - b) < precision)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the law of sines in the triangle formed by the center, the apex (at _gapAngleRadius
        /// on the bisector) and a point at _radius on an inset edge. The apex angle is π − sweep/2,
        /// and the angle at the point equals that point's angular offset from the original edge.
        /// This works out to sin(result) = (space/2)/_radius. Example: space 4 and radius 100 give
        /// about 0.02 rad.
        /// </summary>
        private double __getCentralAngleWhenTwoPointDistanceFromCenterEqual(double _gapAngleRadius, double _radius, double _sweepAngle)
        {
            double fromRadius = _gapAngleRadius;
            double toRadius = _radius;
            double angle = Math.PI - _sweepAngle / 2.0;
            return Math.asin(fromRadius * Math.sin(angle) / toRadius);
        }

        /// <summary>
        /// Draws an unrounded gapped segment. The outer arc is shortened at both ends by its inset
        /// angle; the inner arc is shortened the same way, or replaced by the apex when there is no
        /// inner ring beyond it. Invalid input or a segment swallowed by the gap yields a path
        /// built from an empty command list.
        /// </summary>
        private IPath __buildDonutSegmentPath(double _centerX, double _centerY, double _radius, double _innerRadius, double _startAngle, double _sweepAngle)
        {
            var builder = _PathCommandBuilder._defaultPathCommandBuilder;
            var commands = new List<IPathCommand>();
            if (__containsDonutSegmentPoint(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle))
            {
                double gapRadius = _space / 2.0 / Math.sin(_sweepAngle / 2.0);
                if (_radius > gapRadius)
                {
                    // An inner radius at or inside the apex is hidden by the inset edges, so the
                    // shape becomes a wedge ending at the apex.
                    bool hasInner = _innerRadius > 0 && _innerRadius > gapRadius;
                    double outerGapAngle = __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _radius, _sweepAngle);
                    double innerGapAngle = hasInner ? __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _innerRadius, _sweepAngle) : 0;
                    double outerStart = _startAngle + outerGapAngle;
                    double outerSweep = _sweepAngle - outerGapAngle * 2.0;
                    double innerStart = _startAngle + innerGapAngle;
                    double innerSweep = _sweepAngle - innerGapAngle * 2.0;
                    double apexX = _centerX + gapRadius * Math.cos(_startAngle + _sweepAngle / 2.0);
                    double apexY = _centerY + gapRadius * Math.sin(_startAngle + _sweepAngle / 2.0);
                    double outerStartX = _centerX + _radius * Math.cos(outerStart);
                    double outerStartY = _centerY + _radius * Math.sin(outerStart);
                    double innerEndX = hasInner ? _centerX + _innerRadius * Math.cos(innerStart + innerSweep) : apexX;
                    double innerEndY = hasInner ? _centerY + _innerRadius * Math.sin(innerStart + innerSweep) : apexY;
                    // Starts at the outer end of the start edge and goes round clockwise in angle
                    // terms: along the outer arc, down the end edge, back along the inner arc, and
                    // finally closes along the start edge.
                    commands.push(builder._buildMoveToPathCommand(outerStartX, outerStartY, false, 0.0, 0.0));
                    int outerAnticlockwise = outerSweep < 0 ? 1 : 0;
                    commands.push(builder._buildCanvasArcToPathCommand(_radius, _radius, 0.0, _centerX, _centerY, outerStart, outerSweep, outerAnticlockwise));
                    commands.push(builder._buildLineToPathCommand(innerEndX, innerEndY, false, 0.0, 0.0));
                    if (hasInner)
                    {
                        // The inner arc runs backwards from its end angle, so its direction flag
                        // is worked out from the negated sweep.
                        int innerAnticlockwise = -innerSweep < 0 ? 1 : 0;
                        commands.push(builder._buildCanvasArcToPathCommand(_innerRadius, _innerRadius, 0.0, _centerX, _centerY, innerStart + innerSweep, -innerSweep, innerAnticlockwise));
                    }
                    commands.push(builder._buildClosePathCommand());
                }
            }
            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        /// <summary>
        /// Same outline as __buildDonutSegmentPath, but each of the four corners is cut back and
        /// rounded with a quadratic curve whose control point is the sharp corner. Going by the
        /// code: topLeft is the end edge at the outer arc, topRight the end edge at the inner arc,
        /// bottomRight the start edge at the inner arc, and bottomLeft the start edge at the outer
        /// arc.
        /// </summary>
        private IPath __buildDonutSegmentWithBorderRadiusPath(double _centerX, double _centerY, double _radius, double _innerRadius, double _startAngle, double _sweepAngle, IBorderRadiusOption _borderRadius)
        {
            var builder = _PathCommandBuilder._defaultPathCommandBuilder;
            var commands = new List<IPathCommand>();
            if (__containsDonutSegmentPoint(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle))
            {
                double gapRadius = _space / 2.0 / Math.sin(_sweepAngle / 2.0);
                if (_radius > gapRadius)
                {
                    bool hasInner = _innerRadius > 0 && _innerRadius > gapRadius;
                    double outerGapAngle = __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _radius, _sweepAngle);
                    double innerGapAngle = hasInner ? __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _innerRadius, _sweepAngle) : 0.0;
                    // Radial extent, measured to the apex when there is no inner radius. The
                    // horizontal corner radii are resolved against it.
                    double thickness = _innerRadius == 0 ? _radius - gapRadius : _radius - _innerRadius;
                    // Visible outer arc length after the gap insets, used to resolve the vertical
                    // corner radii. With no inner ring, the outer length also stands in for the
                    // inner one.
                    double outerArcLength = _radius * (_sweepAngle - 2.0 * __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _radius, _sweepAngle));
                    double innerArcLength = hasInner ? _innerRadius * (_sweepAngle - 2.0 * __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, _innerRadius, _sweepAngle)) : outerArcLength;
                    // Null here makes __buildDonutSegmentWithSpacePath fall back to _PathUtility;
                    // direct callers receive null.
                    if (thickness == 0 || outerArcLength == 0 || innerArcLength == 0)
                    {
                        return null;
                    }
                    // Separate factors for the outer and the inner corners, because their arc
                    // lengths differ.
                    double outerRatio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(_borderRadius, thickness, outerArcLength);
                    double innerRatio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(_borderRadius, thickness, innerArcLength);
                    IValueOption horizontalTopLeft = _borderRadius.horizontalRadius != null ? _borderRadius.horizontalRadius.topLeft : null;
                    IValueOption horizontalTopRight = _borderRadius.horizontalRadius != null ? _borderRadius.horizontalRadius.topRight : null;
                    IValueOption horizontalBottomLeft = _borderRadius.horizontalRadius != null ? _borderRadius.horizontalRadius.bottomLeft : null;
                    IValueOption horizontalBottomRight = _borderRadius.horizontalRadius != null ? _borderRadius.horizontalRadius.bottomRight : null;
                    IValueOption verticalTopLeft = _borderRadius.verticalRadius != null ? _borderRadius.verticalRadius.topLeft : null;
                    IValueOption verticalTopRight = _borderRadius.verticalRadius != null ? _borderRadius.verticalRadius.topRight : null;
                    IValueOption verticalBottomLeft = _borderRadius.verticalRadius != null ? _borderRadius.verticalRadius.bottomLeft : null;
                    IValueOption verticalBottomRight = _borderRadius.verticalRadius != null ? _borderRadius.verticalRadius.bottomRight : null;
                    // Horizontal values become radial distances along the straight edges. Vertical
                    // values become lengths along the arcs.
                    double topLeftH = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalTopLeft, thickness, outerRatio);
                    double topLeftV = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalTopLeft, outerArcLength, outerRatio);
                    double topRightH = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalTopRight, thickness, innerRatio);
                    double topRightV = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalTopRight, innerArcLength, innerRatio);
                    double bottomRightH = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalBottomRight, thickness, innerRatio);
                    double bottomRightV = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalBottomRight, innerArcLength, innerRatio);
                    double bottomLeftH = _BorderRadiusExtension._getCssPixelValueWithRatio(horizontalBottomLeft, thickness, outerRatio);
                    double bottomLeftV = _BorderRadiusExtension._getCssPixelValueWithRatio(verticalBottomLeft, outerArcLength, outerRatio);
                    // Vertical lengths are turned into angles by dividing by the arc radius (angle
                    // = length/radius), then trimmed off the arc ends beyond the gap insets.
                    double outerArcEnd = _startAngle + _sweepAngle - outerGapAngle - topLeftV / _radius;
                    double innerArcStart = hasInner ? _startAngle + _sweepAngle - innerGapAngle - topRightV / _innerRadius : _startAngle + _sweepAngle - innerGapAngle - topRightV / _radius;
                    double outerArcStart = _startAngle + outerGapAngle + bottomLeftV / _radius;
                    double innerArcEnd = hasInner ? _startAngle + innerGapAngle + bottomRightV / _innerRadius : _startAngle + innerGapAngle + bottomRightV / _radius;

                    double apexX = _centerX + gapRadius * Math.cos(_startAngle + _sweepAngle / 2.0);
                    double apexY = _centerY + gapRadius * Math.sin(_startAngle + _sweepAngle / 2.0);

                    // The end edge starts topLeftH inside the outer radius. Its angle comes from
                    // the inset at that radius, so the point stays on the inset edge.
                    double endEdgeOuterRadius = _radius - topLeftH;
                    double endEdgeOuterAngle = _startAngle + _sweepAngle - __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, endEdgeOuterRadius, _sweepAngle);
                    double endEdgeOuterX = _centerX + endEdgeOuterRadius * Math.cos(endEdgeOuterAngle);
                    double endEdgeOuterY = _centerY + endEdgeOuterRadius * Math.sin(endEdgeOuterAngle);
                    commands.push(builder._buildMoveToPathCommand(endEdgeOuterX, endEdgeOuterY, false, 0.0, 0.0));

                    // Without an inner ring, both the line target and the following corner points
                    // collapse to the apex, so the inner-side curves become degenerate.
                    double endEdgeInnerRadius = _innerRadius + topRightH;
                    double endEdgeInnerAngle = _startAngle + _sweepAngle - __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, endEdgeInnerRadius, _sweepAngle);
                    double endEdgeInnerX = hasInner ? _centerX + endEdgeInnerRadius * Math.cos(endEdgeInnerAngle) : apexX;
                    double endEdgeInnerY = hasInner ? _centerY + endEdgeInnerRadius * Math.sin(endEdgeInnerAngle) : apexY;
                    commands.push(builder._buildLineToPathCommand(endEdgeInnerX, endEdgeInnerY, false, 0.0, 0.0));

                    double endInnerCornerAngle = _startAngle + _sweepAngle - innerGapAngle;
                    double endInnerCornerX = hasInner ? _centerX + _innerRadius * Math.cos(endInnerCornerAngle) : apexX;
                    double endInnerCornerY = hasInner ? _centerY + _innerRadius * Math.sin(endInnerCornerAngle) : apexY;
                    double innerArcStartX = hasInner ? _centerX + _innerRadius * Math.cos(innerArcStart) : apexX;
                    double innerArcStartY = hasInner ? _centerY + _innerRadius * Math.sin(innerArcStart) : apexY;
                    // Rounds the end-inner corner. The inner arc is drawn only when an inner ring
                    // exists, running backwards from innerArcStart to innerArcEnd.
                    commands.push(builder._buildQuadraticCurveToPathCommand(endInnerCornerX, endInnerCornerY, innerArcStartX, innerArcStartY, false, 0.0, 0.0));
                    if (hasInner)
                    {
                        double innerArcSweep = innerArcEnd - innerArcStart;
                        commands.push(builder._buildCanvasArcToPathCommand(_innerRadius, _innerRadius, 0.0, _centerX, _centerY, innerArcStart, innerArcSweep, innerArcSweep < 0 ? 1 : 0));
                    }

                    double startInnerCornerAngle = _startAngle + innerGapAngle;
                    double startInnerCornerX = hasInner ? _centerX + _innerRadius * Math.cos(startInnerCornerAngle) : apexX;
                    double startInnerCornerY = hasInner ? _centerY + _innerRadius * Math.sin(startInnerCornerAngle) : apexY;
                    double startEdgeInnerRadius = _innerRadius + bottomRightH;
                    double startEdgeInnerAngle = _startAngle + __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, startEdgeInnerRadius, _sweepAngle);
                    double startEdgeInnerX = hasInner ? _centerX + startEdgeInnerRadius * Math.cos(startEdgeInnerAngle) : apexX;
                    double startEdgeInnerY = hasInner ? _centerY + startEdgeInnerRadius * Math.sin(startEdgeInnerAngle) : apexY;
                    // Rounds the start-inner corner, then the line runs out along the start edge
                    // to bottomLeftH inside the outer radius.
                    commands.push(builder._buildQuadraticCurveToPathCommand(startInnerCornerX, startInnerCornerY, startEdgeInnerX, startEdgeInnerY, false, 0.0, 0.0));

                    double startEdgeOuterRadius = _radius - bottomLeftH;
                    double startEdgeOuterAngle = _startAngle + __getCentralAngleWhenTwoPointDistanceFromCenterEqual(gapRadius, startEdgeOuterRadius, _sweepAngle);
                    double startEdgeOuterX = _centerX + startEdgeOuterRadius * Math.cos(startEdgeOuterAngle);
                    double startEdgeOuterY = _centerY + startEdgeOuterRadius * Math.sin(startEdgeOuterAngle);
                    commands.push(builder._buildLineToPathCommand(startEdgeOuterX, startEdgeOuterY, false, 0.0, 0.0));

                    double startOuterCornerAngle = _startAngle + outerGapAngle;
                    double startOuterCornerX = _centerX + _radius * Math.cos(startOuterCornerAngle);
                    double startOuterCornerY = _centerY + _radius * Math.sin(startOuterCornerAngle);
                    double outerArcStartX = _centerX + _radius * Math.cos(outerArcStart);
                    double outerArcStartY = _centerY + _radius * Math.sin(outerArcStart);
                    // Rounds the start-outer corner onto the shortened outer arc. The arc sweeps
                    // forward to outerArcEnd.
                    commands.push(builder._buildQuadraticCurveToPathCommand(startOuterCornerX, startOuterCornerY, outerArcStartX, outerArcStartY, false, 0.0, 0.0));
                    double outerArcSweep = outerArcEnd - outerArcStart;
                    commands.push(builder._buildCanvasArcToPathCommand(_radius, _radius, 0.0, _centerX, _centerY, outerArcStart, outerArcSweep, outerArcSweep < 0 ? 1 : 0));

                    double endOuterCornerAngle = _startAngle + _sweepAngle - outerGapAngle;
                    double endOuterCornerX = _centerX + _radius * Math.cos(endOuterCornerAngle);
                    double endOuterCornerY = _centerY + _radius * Math.sin(endOuterCornerAngle);
                    // Rounds the end-outer corner back to the first point, which closes the
                    // outline.
                    commands.push(builder._buildQuadraticCurveToPathCommand(endOuterCornerX, endOuterCornerY, endEdgeOuterX, endEdgeOuterY, false, 0.0, 0.0));
                    commands.push(builder._buildClosePathCommand());
                }
            }
            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        /// <summary>
        /// Fallback chain: the gapped builder first. Then the ungapped rounded builder, when the
        /// gapped one returns null (no gap, a full sweep, or a degenerate rounded shape). Finally
        /// the plain donut segment.
        /// </summary>
        private IPath __buildDonutSegmentWithSpacePath(double _centerX, double _centerY, double _radius, double _innerRadius, double _startAngle, double _sweepAngle, IBorderRadiusOption _borderRadius)
        {
            IPath path = _buildDonutSegmentWithSpace(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle, _borderRadius);
            if (path == null)
            {
                path = _PathUtility._buildDonutSegmentWithBorderRadius(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle, _borderRadius);
            }
            if (path == null)
            {
                path = _PathBuilder._defaultPathBuilder._buildDonutSegment(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle);
            }
            return path;
        }
    }
}
