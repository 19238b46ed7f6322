/*
 * Builds vector paths for chart animation shapes: rounded rectangles, rounded donut segments, and
 * rings made from an outer and an inner shape of the same kind. Each single-shape builder collects
 * move, line, quadratic-curve, canvas-arc and close commands from the default command builder and
 * hands the list to the default path builder. The rectangle and donut ring builders call their
 * single-shape builder twice, turn each result into a path expression string, join the two strings
 * and parse the joined text back into one path, so each ring holds two closed subpaths. The funnel
 * ring builder pushes both outlines into one command list directly. All methods are static and
 * keep no state.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holder of static path builders only; it has no fields, so its methods can be called in any
    /// order.
    /// </summary>
    public class _AnimationPathUtility
    {

        /// <summary>
        /// Returns one path whose first subpath is the outside rectangle and second the inside
        /// rectangle, both rounded with the same border radius option; each rectangle's radii are
        /// resolved against that rectangle's own width and height.
        /// </summary>
        public static IPath _buildRectangleRingWithBorderRadius(
            IRectangle inside,
            IRectangle outside,
            IBorderRadiusOption borderRadius
        )
        {
            var pathFrom = _buildRectangleWithBorderRadius(
                outside.left,
                outside.top,
                outside.width,
                outside.height,
                borderRadius
            );
            var pathTo = _buildRectangleWithBorderRadius(
                inside.left,
                inside.top,
                inside.width,
                inside.height,
                borderRadius
            );

            var pathFromExpression = _PathCommandUtility._getPathExpression(pathFrom);
            var pathToExpression = _PathCommandUtility._getPathExpression(pathTo);

            // Each expression comes from a path that begins with a move command, so plain string
            // joining starts the inside shape as a new subpath instead of drawing a line to it
            // from the outside shape.
            var combined = pathFromExpression + pathToExpression;

            return _PathBuilder._defaultPathBuilder._buildPathFromExpression(combined);
        }

        public static IPath _buildRectangleWithBorderRadius(
            double x,
            double y,
            double w,
            double h,
            IBorderRadiusOption borderRadius
        )
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            // && binds tighter than ||, so the square-corner branch runs when the option is null
            // or when both radius sets are empty; one non-empty set is enough to take the rounded
            // branch.
            if (borderRadius == null ||
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) &&
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)
            )
            {
                // Square corners: moves to (x, y) and walks the corners in the order (x+w, y),
                // (x+w, y+h), (x, y+h) before closing.
                pathCommands.push(
                    pathCommandBuilder._buildMoveToPathCommand(x, y),
                    pathCommandBuilder._buildLineToPathCommand(x + w, y),
                    pathCommandBuilder._buildLineToPathCommand(x + w, y + h),
                    pathCommandBuilder._buildLineToPathCommand(x, y + h),
                    pathCommandBuilder._buildClosePathCommand()
                );
            }
            else
            {
                // One ratio, computed from the whole option and both side lengths, is applied to
                // every one of the eight corner conversions below.
                var ratio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, w, h);

                // Null-conditional reads leave a corner value null when its radius set is missing;
                // that null is passed on unchanged to the conversion below.
                var hTL = borderRadius.horizontalRadius?.topLeft;
                var hTR = borderRadius.horizontalRadius?.topRight;
                var hBL = borderRadius.horizontalRadius?.bottomLeft;
                var hBR = borderRadius.horizontalRadius?.bottomRight;

                var vTL = borderRadius.verticalRadius?.topLeft;
                var vTR = borderRadius.verticalRadius?.topRight;
                var vBL = borderRadius.verticalRadius?.bottomLeft;
                var vBR = borderRadius.verticalRadius?.bottomRight;

                // Horizontal radii are resolved against the width w and vertical radii against the
                // height h, giving pixel offsets along each edge measured from its corner.
                var cssPixelTLH = _BorderRadiusExtension._getCssPixelValueWithRatio(hTL, w, ratio);
                var cssPixelTLV = _BorderRadiusExtension._getCssPixelValueWithRatio(vTL, h, ratio);
                var cssPixelTRH = _BorderRadiusExtension._getCssPixelValueWithRatio(hTR, w, ratio);
                var cssPixelTRV = _BorderRadiusExtension._getCssPixelValueWithRatio(vTR, h, ratio);
                var cssPixelBRH = _BorderRadiusExtension._getCssPixelValueWithRatio(hBR, w, ratio);
                var cssPixelBRV = _BorderRadiusExtension._getCssPixelValueWithRatio(vBR, h, ratio);
                var cssPixelBLH = _BorderRadiusExtension._getCssPixelValueWithRatio(hBL, w, ratio);
                var cssPixelBLV = _BorderRadiusExtension._getCssPixelValueWithRatio(vBL, h, ratio);

                // Each corner is a quadratic curve whose control point is the sharp corner itself,
                // running from the horizontal offset on the top or bottom edge to the vertical
                // offset on the side edge, or the reverse. Example: x=0, y=0, w=100, h=50 with
                // top-right offsets 10 and 5 gives a line to (90,0), then a curve through control
                // (100,0) to (100,5). The last curve ends at the move point, so closing adds no
                // edge.
                pathCommands.push(
                    pathCommandBuilder._buildMoveToPathCommand(x + cssPixelTLH, y),
                    pathCommandBuilder._buildLineToPathCommand(x + w - cssPixelTRH, y),
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y, x + w, y + cssPixelTRV),
                    pathCommandBuilder._buildLineToPathCommand(x + w, y + h - cssPixelBRV),
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(x + w, y + h, x + w - cssPixelBRH, y + h),
                    pathCommandBuilder._buildLineToPathCommand(x + cssPixelBLH, y + h),
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y + h, x, y + h - cssPixelBLV),
                    pathCommandBuilder._buildLineToPathCommand(x, y + cssPixelTLV),
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y, x + cssPixelTLH, y),
                    pathCommandBuilder._buildClosePathCommand()
                );
            }

            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }

        /// <summary>
        /// Joins two donut segments that share centre and angles: the first built with the inside
        /// radius pair, the second with the outside pair, so here the inside segment is the first
        /// subpath.
        /// </summary>
        public static IPath _buildDonutSegmentRingWithBorderRadius(
                double cx,
                double cy,
                double insideRadius,
                double insideInnerRadius,
                double outsideRadius,
                double outsideInnerRadius,
                double startAngle,
                double sweepAngle,
                IBorderRadiusOption borderRadius
        )
        {
            var pathFrom = _buildDonutSegmentWithBorderRadius(
                cx,
                cy,
                insideRadius,
                insideInnerRadius,
                startAngle,
                sweepAngle,
                borderRadius
            );
            var pathTo = _buildDonutSegmentWithBorderRadius(
                cx,
                cy,
                outsideRadius,
                outsideInnerRadius,
                startAngle,
                sweepAngle,
                borderRadius
            );

            var pathFromExpression = _PathCommandUtility._getPathExpression(pathFrom);
            var pathToExpression = _PathCommandUtility._getPathExpression(pathTo);

            var combined = pathFromExpression + pathToExpression;

            return _PathBuilder._defaultPathBuilder._buildPathFromExpression(combined);
        }

        /// <summary>
        /// Builds a closed annular sector between innerRadius and radius from startAngle to
        /// startAngle + sweepAngle, angles in radians as fed to Math.cos and Math.sin. An
        /// innerRadius of 0 gives a pie slice: the inner points fall on the centre and the inner
        /// arc is left out.
        /// </summary>
        public static IPath _buildDonutSegmentWithBorderRadius(
            double cx,
            double cy,
            double radius,
            double innerRadius,
            double startAngle,
            double sweepAngle,
            IBorderRadiusOption borderRadius
        )
        {
            var pathCommands = new List<IPathCommand>();
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            if (borderRadius == null ||
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) &&
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius)
            )
            {
                var endAngle = startAngle + sweepAngle;

                // Starts on the end-angle ray at the inner radius; the next line is the radial
                // edge outward to the outer radius.
                var inE = DrawingFactory.buildPoint(cx, cy);
                inE.x += innerRadius * Math.cos(endAngle);
                inE.y += innerRadius * Math.sin(endAngle);
                pathCommands.push(
                    pathCommandBuilder._buildMoveToPathCommand(inE.x, inE.y)
                );

                var outE = DrawingFactory.buildPoint(cx, cy);
                outE.x += radius * Math.cos(endAngle);
                outE.y += radius * Math.sin(endAngle);
                pathCommands.push(
                    pathCommandBuilder._buildLineToPathCommand(outE.x, outE.y)
                );

                var outS = DrawingFactory.buildPoint(cx, cy);
                outS.x = outS.x + radius * Math.cos(startAngle);
                outS.y = outS.y + radius * Math.sin(startAngle);
                var outDiff = radius;
                // With a zero outer radius no arc is added, and the following line starts from the
                // outer end-angle point, which is then the centre.
                if (outDiff != 0)
                {
                    // The outer arc runs from endAngle back to startAngle, so its sweep is the
                    // negated sweepAngle and the flag is 1 when that is negative. Example:
                    // sweepAngle = π/2 gives outRadian = −π/2 and flag 1.
                    var outRadian = startAngle - endAngle;
                    var outRadianToSweepArcFlag = outRadian < 0 ? 1 : 0;
                    pathCommands.push(
                        pathCommandBuilder._buildCanvasArcToPathCommand(
                            outDiff,
                            outDiff,
                            0,
                            cx,
                            cy,
                            endAngle,
                            outRadian,
                            outRadianToSweepArcFlag
                        )
                    );
                }

                var inS = DrawingFactory.buildPoint(cx, cy);
                inS.x += innerRadius * Math.cos(startAngle);
                inS.y += innerRadius * Math.sin(startAngle);
                pathCommands.push(
                    pathCommandBuilder._buildLineToPathCommand(inS.x, inS.y)
                );
                var inDiff = innerRadius;
                if (inDiff != 0)
                {
                    // The inner arc runs forward from startAngle to endAngle, ending at the move
                    // point; for a positive sweepAngle its flag is 0.
                    var inRadian = endAngle - startAngle;
                    var inRadianToSweepArcFlag = inRadian < 0 ? 1 : 0;
                    pathCommands.push(
                        pathCommandBuilder._buildCanvasArcToPathCommand(
                            inDiff,
                            inDiff,
                            0,
                            cx,
                            cy,
                            startAngle,
                            inRadian,
                            inRadianToSweepArcFlag
                        )
                    );
                }

                pathCommands.push(
                    pathCommandBuilder._buildClosePathCommand()
                );
            }
            else
            {
                // The rounded branch treats the segment like a rectangle whose one side is the
                // ring thickness and whose other side is the arc length along the mid circle.
                // Example: innerRadius 50, radius 100, sweepAngle 1 rad gives mid radius 75, arc
                // length 75 and ring width 50.
                var outerInnerRadius = (innerRadius + radius) * (0.5);
                var centerArcLength = outerInnerRadius * sweepAngle;
                var ringWidth = radius - innerRadius;
                var ratio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(
                    borderRadius,
                    ringWidth,
                    centerArcLength
                );

                var hTL = borderRadius.horizontalRadius?.topLeft;
                var hTR = borderRadius.horizontalRadius?.topRight;
                var hBL = borderRadius.horizontalRadius?.bottomLeft;
                var hBR = borderRadius.horizontalRadius?.bottomRight;

                var vTL = borderRadius.verticalRadius?.topLeft;
                var vTR = borderRadius.verticalRadius?.topRight;
                var vBL = borderRadius.verticalRadius?.bottomLeft;
                var vBR = borderRadius.verticalRadius?.bottomRight;

                // Horizontal radii become radial offsets measured against the ring width; they set
                // where each corner starts on the two straight radial edges.
                double cssPixelInnerTL = _BorderRadiusExtension._getCssPixelValueWithRatio(
                    hTL,
                    ringWidth,
                    ratio
                );
                double cssPixelInnerTR = _BorderRadiusExtension._getCssPixelValueWithRatio(
                    hTR,
                    ringWidth,
                    ratio
                );
				double cssPixelInnerBR = _BorderRadiusExtension._getCssPixelValueWithRatio(
					hBR,
					ringWidth,
					ratio
				);
				double cssPixelInnerBL = _BorderRadiusExtension._getCssPixelValueWithRatio(
					hBL,
					ringWidth,
					ratio
				);

				// Vertical radii become lengths along the mid arc, measured against its full
				// length; they are turned into angles below.
				double cssPixelOuterTL = _BorderRadiusExtension._getCssPixelValueWithRatio(
                    vTL,
                    centerArcLength,
                    ratio
                );
                double cssPixelOuterTR = _BorderRadiusExtension._getCssPixelValueWithRatio(
                    vTR,
                    centerArcLength,
                    ratio
                );
                double cssPixelOuterBR = _BorderRadiusExtension._getCssPixelValueWithRatio(
                    vBR,
                    centerArcLength,
                    ratio
                );
				double cssPixelOuterBL = _BorderRadiusExtension._getCssPixelValueWithRatio(
					vBL,
					centerArcLength,
					ratio
				);

                var endAngle = startAngle + sweepAngle;

                // Arc lengths divided by the mid radius give angles: TL and TR sit that far back
                // from endAngle, BL and BR that far forward from startAngle. Example: arc length
                // 75, mid radius 75 and a TR length of 15 give pTR = startAngle + 0.8 rad, 0.2 rad
                // short of endAngle.
                double pTL = startAngle + (centerArcLength - cssPixelOuterTL) / outerInnerRadius;
                double pTR = startAngle + (centerArcLength - cssPixelOuterTR) / outerInnerRadius;
                double pBL = startAngle + cssPixelOuterBL / outerInnerRadius;
                double pBR = startAngle + cssPixelOuterBR / outerInnerRadius;

                // Corner naming here: TL is the outer rim at endAngle, TR the inner rim at
                // endAngle, BR the inner rim at startAngle, BL the outer rim at startAngle. The
                // path starts on the end-angle edge, the TL offset inside the outer rim.
                IPoint oTLInner = DrawingFactory.buildPoint(cx, cy);
                oTLInner.x += (radius - cssPixelInnerTL) * Math.cos(endAngle);
                oTLInner.y += (radius - cssPixelInnerTL) * Math.sin(endAngle);

                pathCommands.push(
                    pathCommandBuilder._buildMoveToPathCommand(oTLInner.x, oTLInner.y)
                );

                IPoint iTRInner = DrawingFactory.buildPoint(cx, cy);
                iTRInner.x += (innerRadius + cssPixelInnerTR) * Math.cos(endAngle);
                iTRInner.y += (innerRadius + cssPixelInnerTR) * Math.sin(endAngle);

                pathCommands.push(
                    pathCommandBuilder._buildLineToPathCommand(iTRInner.x, iTRInner.y)
                );

                // Sharp inner end corner, used as the control point of the curve that rounds it
                // onto the inner circle at angle pTR.
                IPoint iTR = DrawingFactory.buildPoint(cx, cy);
                iTR.x += innerRadius * Math.cos(endAngle);
                iTR.y += innerRadius * Math.sin(endAngle);

                IPoint iTRArc = DrawingFactory.buildPoint(cx, cy);
                iTRArc.x += innerRadius * Math.cos(pTR);
                iTRArc.y += innerRadius * Math.sin(pTR);

                pathCommands.push(
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(iTR.x, iTR.y, iTRArc.x, iTRArc.y)
                );

                var innerRadialDiff = innerRadius;
                // Skipped when innerRadius is 0, so the following curve starts from the pTR point,
                // which is then the centre.
                if (innerRadialDiff != 0)
                {
                    // The inner arc runs backward from pTR to pBR; with a positive sweep this
                    // difference is negative and the flag is 1.
                    var innerArcDiff = pBR - pTR;
                    var innerArcDiffFlag = innerArcDiff < 0 ? 1 : 0;
                    pathCommands.push(
                        pathCommandBuilder._buildCanvasArcToPathCommand(
                            innerRadialDiff,
                            innerRadialDiff,
                            0,
                            cx,
                            cy,
                            pTR,
                            innerArcDiff,
                            innerArcDiffFlag
                        )
                    );
                }

                IPoint iBR = DrawingFactory.buildPoint(cx, cy);
                iBR.x += innerRadius * Math.cos(startAngle);
                iBR.y += innerRadius * Math.sin(startAngle);

                IPoint iBRInner = DrawingFactory.buildPoint(cx, cy);
                iBRInner.x += (innerRadius + cssPixelInnerBR) * Math.cos(startAngle);
                iBRInner.y += (innerRadius + cssPixelInnerBR) * Math.sin(startAngle);

                // Rounds the inner start corner from the inner circle at pBR onto the start-angle
                // edge at innerRadius plus the BR offset.
                pathCommands.push(
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(iBR.x, iBR.y, iBRInner.x, iBRInner.y)
                );

                // Straight radial edge along startAngle, ending the BL offset inside the outer
                // rim.
                IPoint oBLInner = DrawingFactory.buildPoint(cx, cy);
                oBLInner.x += (radius - cssPixelInnerBL) * Math.cos(startAngle);
                oBLInner.y += (radius - cssPixelInnerBL) * Math.sin(startAngle);

                pathCommands.push(
                    pathCommandBuilder._buildLineToPathCommand(oBLInner.x, oBLInner.y)
                );

                IPoint oBL = DrawingFactory.buildPoint(cx, cy);
                oBL.x += radius * Math.cos(startAngle);
                oBL.y += radius * Math.sin(startAngle);

                IPoint oBLArc = DrawingFactory.buildPoint(cx, cy);
                oBLArc.x += radius * Math.cos(pBL);
                oBLArc.y += radius * Math.sin(pBL);

                // Rounds the outer start corner with the sharp corner as control point, ending on
                // the outer circle at pBL.
                pathCommands.push(
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(oBL.x, oBL.y, oBLArc.x, oBLArc.y)
                );

                var outerRadialDiff = radius;
                if (outerRadialDiff != 0)
                {
                    // The outer arc runs forward from pBL to pTL, so for a positive sweep its flag
                    // is 0.
                    var outerArcDiff = pTL - pBL;
                    var outerArcDiffFlag = outerArcDiff < 0 ? 1 : 0;
                    pathCommands.push(
                        pathCommandBuilder._buildCanvasArcToPathCommand(
                            outerRadialDiff,
                            outerRadialDiff,
                            0,
                            cx,
                            cy,
                            pBL,
                            outerArcDiff,
                            outerArcDiffFlag
                        )
                    );
                }

                IPoint oTL = DrawingFactory.buildPoint(cx, cy);
                oTL.x += radius * Math.cos(endAngle);
                oTL.y += radius * Math.sin(endAngle);

                // The last curve rounds the outer end corner and ends at oTLInner, the move point,
                // so the close command adds no visible edge.
                pathCommands.push(
                    pathCommandBuilder._buildQuadraticCurveToPathCommand(oTL.x, oTL.y, oTLInner.x, oTLInner.y),
                    pathCommandBuilder._buildClosePathCommand()
                );
            }

            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }

        /// <summary>
        /// Builds two closed six-point outlines, outside first then inside, into one command list
        /// with straight edges only; no border radius option is taken. Both are traced in the same
        /// vertex order: top edge, right side through the neck, bottom edge, then left side back up
        /// through the neck.
        /// </summary>
        public static IPath _buildFunnelRingWithBorderRadius(
            _FunnelPolygon inside,
            _FunnelPolygon outside
        )
        {
            var pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            var pathCommands = new List<IPathCommand>();

            // An explicit line returns to leftTop before closing, so the close command adds no new
            // edge; the inside outline below repeats this.
            pathCommands.push(
                pathCommandBuilder._buildMoveToPathCommand(outside.leftTop.x, outside.leftTop.y),
                pathCommandBuilder._buildLineToPathCommand(outside.rightTop.x, outside.rightTop.y),
                pathCommandBuilder._buildLineToPathCommand(outside.rightNeck.x, outside.rightNeck.y),
                pathCommandBuilder._buildLineToPathCommand(outside.rightBottom.x, outside.rightBottom.y),
                pathCommandBuilder._buildLineToPathCommand(outside.leftBottom.x, outside.leftBottom.y),
                pathCommandBuilder._buildLineToPathCommand(outside.leftNeck.x, outside.leftNeck.y),
                pathCommandBuilder._buildLineToPathCommand(outside.leftTop.x, outside.leftTop.y),
                pathCommandBuilder._buildClosePathCommand()
            );

            pathCommands.push(
                pathCommandBuilder._buildMoveToPathCommand(inside.leftTop.x, inside.leftTop.y),
                pathCommandBuilder._buildLineToPathCommand(inside.rightTop.x, inside.rightTop.y),
                pathCommandBuilder._buildLineToPathCommand(inside.rightNeck.x, inside.rightNeck.y),
                pathCommandBuilder._buildLineToPathCommand(inside.rightBottom.x, inside.rightBottom.y),
                pathCommandBuilder._buildLineToPathCommand(inside.leftBottom.x, inside.leftBottom.y),
                pathCommandBuilder._buildLineToPathCommand(inside.leftNeck.x, inside.leftNeck.y),
                pathCommandBuilder._buildLineToPathCommand(inside.leftTop.x, inside.leftTop.y),
                pathCommandBuilder._buildClosePathCommand()
            );

            // Built straight from the command list, without the expression round trip used by the
            // other two ring builders.
            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }
    }
}
