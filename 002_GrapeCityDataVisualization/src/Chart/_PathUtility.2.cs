/*
 * Turns chart shapes into drawable path command lists and turns paths back into sampled point
 * lists. The rectangle and donut-segment builders turn border-radius options into pixel lengths
 * and draw each rounded corner as a quadratic curve whose control point is the sharp corner. The
 * plain rectangle, polyline, polygon and arc builders emit straight or arc commands.
 * `_createPtsFromPath` first asks `_calculateAppropriateLerpSizes` for a weight per command and
 * has `_CurveLerp` turn those into per-command sample counts. It then walks the commands in the
 * same index order, tracking the pen position, and samples each segment into parallel X and Y
 * lists.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;

    /// <summary>
    /// Stateless helpers: every member is static, and each path is built through the shared default
    /// command builder and path builder.
    /// </summary>
    public class _PathUtility
    {
        /// <summary>
        /// Builds a closed rectangle outline with per-corner elliptical rounding, or returns null
        /// when there is nothing to round, so callers must handle a null path.
        /// </summary>
        public static IPath _buildRectangleWithBorderRadius(double x, double y, double w, double h, IBorderRadiusOption borderRadius)
        {
            // Return a null path if border radius is undefined & border radius is empty
            if (borderRadius == null || w == ((double)0) || h == ((double)0) || _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) && _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
            {
                // Since && binds tighter than ||, the emptiness test only triggers when both the
                // horizontal and the vertical radius groups are empty; one non-empty group is
                // enough to build the path.
                return null;
            }

            // According to the percentage value option, convert percentage value to the pixel value
            double ratio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, w, h);
            // A missing horizontal or vertical group gives null for each of its four corners;
            // those nulls are passed on to the pixel conversion below.
            IValueOption topLeftHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topLeft : null;
            IValueOption topRightHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topRight : null;
            IValueOption bottomLeftHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomLeft : null;
            IValueOption bottomRightHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomRight : null;
            IValueOption topLeftVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topLeft : null;
            IValueOption topRightVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topRight : null;
            IValueOption bottomLeftVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomLeft : null;
            IValueOption bottomRightVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomRight : null;

            // Horizontal radii are resolved against the width and vertical radii against the
            // height, all with the same ratio, so each corner may be elliptical.
            double topLeftHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topLeftHorizontal, w, ratio);
            double topLeftVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topLeftVertical, h, ratio);
            double topRightHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topRightHorizontal, w, ratio);
            double topRightVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topRightVertical, h, ratio);
            double bottomRightHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomRightHorizontal, w, ratio);
            double bottomRightVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomRightVertical, h, ratio);
            double bottomLeftHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomLeftHorizontal, w, ratio);
            double bottomLeftVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomLeftVertical, h, ratio);

            // The commands are appended in drawing order and that order is the outline, so
            // reordering them would produce crossing edges.
            List<IPathCommand> commands = new List<IPathCommand>();
            IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            // The outline starts on the top edge just past the top-left rounding and runs top,
            // right, bottom, left. Example: x=10, y=20, w=100, h=50, every radius resolved to 10
            // gives moveTo(20,20), lineTo(100,20), then a curve through control (110,20) to
            // (110,30).
            commands.push(pathCommandBuilder._buildMoveToPathCommand((x + topLeftHorizontalValue), y));
            commands.push(pathCommandBuilder._buildLineToPathCommand(((x + w) - topRightHorizontalValue), y));
            // Each corner is a quadratic curve whose control point is the unrounded corner, so it
            // leaves and meets the edges tangentially.
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand((x + w), y, (x + w), (y + topRightVerticalValue)));
            commands.push(pathCommandBuilder._buildLineToPathCommand((x + w), (y + h - bottomRightVerticalValue)));
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand((x + w), (y + h), ((x + w) - bottomRightHorizontalValue), (y + h)));
            commands.push(pathCommandBuilder._buildLineToPathCommand((x + bottomLeftHorizontalValue), (y + h)));
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, (y + h), x, ((y + h) - bottomLeftVerticalValue)));
            commands.push(pathCommandBuilder._buildLineToPathCommand(x, (y + topLeftVerticalValue)));
            // The last curve ends at (x + topLeftHorizontalValue, y), the same point as the
            // initial moveTo, so the close command adds no visible segment.
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(x, y, (x + topLeftHorizontalValue), y));
            commands.push(pathCommandBuilder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        /// <summary>
        /// Builds a ring (or pie) segment between innerRadius and radius with rounded corners, or
        /// returns null when there is nothing to round. The horizontal radii are measured across
        /// the ring and the vertical radii along it.
        /// </summary>
        public static IPath _buildDonutSegmentWithBorderRadius(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IBorderRadiusOption borderRadius)
        {
            // baseLength is the mean of the two radii and corner is the sweep times that mean,
            // i.e. the arc length along the middle of the ring for an angle in radians. Example:
            // radius 100, innerRadius 60, sweep 0.5 gives baseLength 80, corner 40, thickness 40.
            double baseLength = (radius + innerRadius) * 0.5;
            double corner = baseLength * sweepAngle;
            double thickness = radius - innerRadius;

            // Return a null path if border radius is undefined & border radius is empty
            if (borderRadius == null || thickness == ((double)0) || corner == ((double)0) || _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) && _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
            {
                // A zero thickness or zero sweep leaves no area to round; as in the rectangle
                // builder, both radius groups must be empty for the emptiness check to return
                // null.
                return null;
            }

            // According to the percentage value option, convert percentage value to the pixel value
            double ratio = _BorderRadiusExtension._ratioOfConvertPercentageToPixel(borderRadius, thickness, corner);
            // Corner options are read exactly as in the rectangle builder, including nulls for a
            // missing group.
            IValueOption topLeftHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topLeft : null;
            IValueOption topRightHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topRight : null;
            IValueOption bottomLeftHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomLeft : null;
            IValueOption bottomRightHorizontal = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomRight : null;
            IValueOption topLeftVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topLeft : null;
            IValueOption topRightVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topRight : null;
            IValueOption bottomLeftVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomLeft : null;
            IValueOption bottomRightVertical = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomRight : null;

            // Horizontal values use the ring thickness as the reference length, and vertical
            // values use the mid-ring arc length.
            double topLeftHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topLeftHorizontal, thickness, ratio);
            double topLeftVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topLeftVertical, corner, ratio);
            double topRightHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topRightHorizontal, thickness, ratio);
            double topRightVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(topRightVertical, corner, ratio);
            double bottomRightHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomRightHorizontal, thickness, ratio);
            double bottomRightVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomRightVertical, corner, ratio);
            double bottomLeftHorizontalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomLeftHorizontal, thickness, ratio);
            double bottomLeftVerticalValue = _BorderRadiusExtension._getCssPixelValueWithRatio(bottomLeftVertical, corner, ratio);

            // Tangential corner lengths become angles by dividing by baseLength. Because corner /
            // baseLength equals sweepAngle, outerArcEndAngle is endAngle minus
            // topLeftVerticalValue / baseLength. Example: 8 / 80 puts it 0.1 before endAngle.
            double endAngle = startAngle + sweepAngle;
            double outerArcEndAngle = startAngle + (corner - topLeftVerticalValue) / baseLength;
            double innerArcStartAngle = startAngle + (corner - topRightVerticalValue) / baseLength;
            double outerArcStartAngle = startAngle + bottomLeftVerticalValue / baseLength;
            double innerArcEndAngle = startAngle + bottomRightVerticalValue / baseLength;
            IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            List<IPathCommand> commands = new List<IPathCommand>();
            // The path begins on the end-angle edge, moved inward from the outer radius by the
            // top-left horizontal radius. So topLeft is the outer corner at the end angle.
            IPoint pStart = DrawingFactory.buildPoint(cx, cy);
            pStart.x += (radius - topLeftHorizontalValue) * Math.cos(endAngle);
            pStart.y += (radius - topLeftHorizontalValue) * Math.sin(endAngle);
            commands.push(pathCommandBuilder._buildMoveToPathCommand(pStart.x, pStart.y));

            // The end-angle edge runs straight inward, stopping short of the inner radius by the
            // top-right horizontal radius; topRight is the inner corner at the end angle.
            IPoint pInnerStart = DrawingFactory.buildPoint(cx, cy);
            pInnerStart.x += (innerRadius + topRightHorizontalValue) * Math.cos(endAngle);
            pInnerStart.y += (innerRadius + topRightHorizontalValue) * Math.sin(endAngle);
            commands.push(pathCommandBuilder._buildLineToPathCommand(pInnerStart.x, pInnerStart.y));

            // The curve's control point is the sharp inner corner at endAngle, and it ends on the
            // inner circle at innerArcStartAngle.
            IPoint pInnerEndCorner = DrawingFactory.buildPoint(cx, cy);
            pInnerEndCorner.x += innerRadius * Math.cos(endAngle);
            pInnerEndCorner.y += innerRadius * Math.sin(endAngle);
            IPoint pInnerEnd = DrawingFactory.buildPoint(cx, cy);
            pInnerEnd.x += innerRadius * Math.cos(innerArcStartAngle);
            pInnerEnd.y += innerRadius * Math.sin(innerArcStartAngle);
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(pInnerEndCorner.x, pInnerEndCorner.y, pInnerEnd.x, pInnerEnd.y));

            // With a zero inner radius the shape is a pie slice: the inner arc is omitted and the
            // inner corner points all collapse onto the centre.
            if (innerRadius != ((double)0))
            {
                // The inner arc runs from near the end angle back toward the start angle, so its
                // sweep is normally negative and the flag is then 1.
                double innerArcAngle = innerArcEndAngle - innerArcStartAngle;
                int innerSweepFlag = innerArcAngle < ((double)0) ? 1 : 0;
                commands.push(pathCommandBuilder._buildCanvasArcToPathCommand(innerRadius, innerRadius, 0, cx, cy, innerArcStartAngle, innerArcAngle, innerSweepFlag));
            }

            // bottomRight is the inner corner at startAngle: the curve turns around it onto the
            // start edge, innerRadius + bottomRightHorizontalValue from the centre.
            IPoint pInnerStartCorner = DrawingFactory.buildPoint(cx, cy);
            pInnerStartCorner.x += innerRadius * Math.cos(startAngle);
            pInnerStartCorner.y += innerRadius * Math.sin(startAngle);
            IPoint pStartEdgeInner = DrawingFactory.buildPoint(cx, cy);
            pStartEdgeInner.x += (innerRadius + bottomRightHorizontalValue) * Math.cos(startAngle);
            pStartEdgeInner.y += (innerRadius + bottomRightHorizontalValue) * Math.sin(startAngle);
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(pInnerStartCorner.x, pInnerStartCorner.y, pStartEdgeInner.x, pStartEdgeInner.y));

            // The start edge runs outward and stops bottomLeftHorizontalValue short of the outer
            // radius; bottomLeft is the outer corner at startAngle.
            IPoint pStartEdgeOuter = DrawingFactory.buildPoint(cx, cy);
            pStartEdgeOuter.x += (radius - bottomLeftHorizontalValue) * Math.cos(startAngle);
            pStartEdgeOuter.y += (radius - bottomLeftHorizontalValue) * Math.sin(startAngle);
            commands.push(pathCommandBuilder._buildLineToPathCommand(pStartEdgeOuter.x, pStartEdgeOuter.y));

            // The curve turns around the sharp outer start corner onto the outer circle at
            // outerArcStartAngle.
            IPoint pOuterStartCorner = DrawingFactory.buildPoint(cx, cy);
            pOuterStartCorner.x += radius * Math.cos(startAngle);
            pOuterStartCorner.y += radius * Math.sin(startAngle);
            IPoint pOuterArcStart = DrawingFactory.buildPoint(cx, cy);
            pOuterArcStart.x += radius * Math.cos(outerArcStartAngle);
            pOuterArcStart.y += radius * Math.sin(outerArcStartAngle);
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(pOuterStartCorner.x, pOuterStartCorner.y, pOuterArcStart.x, pOuterArcStart.y));

            if (radius != ((double)0))
            {
                // The outer arc runs forward from outerArcStartAngle to outerArcEndAngle; a
                // negative difference, which can happen when the vertical radii exceed the sweep,
                // sets the flag to 1.
                double arcAngle = outerArcEndAngle - outerArcStartAngle;
                int sweepFlag = arcAngle < ((double)0) ? 1 : 0;
                commands.push(pathCommandBuilder._buildCanvasArcToPathCommand(radius, radius, 0, cx, cy, outerArcStartAngle, arcAngle, sweepFlag));
            }

            // The final curve uses the sharp outer end corner as control and returns to pStart,
            // closing the outline where it began.
            IPoint pEnd = DrawingFactory.buildPoint(cx, cy);
            pEnd.x += radius * Math.cos(endAngle);
            pEnd.y += radius * Math.sin(endAngle);
            commands.push(pathCommandBuilder._buildQuadraticCurveToPathCommand(pEnd.x, pEnd.y, pStart.x, pStart.y));
            commands.push(pathCommandBuilder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        // According to the rectangle shape to build the rectangle path
        public static IPath _buildRectangleShape(IRectangleShape rectangleShape)
        {
            // The shape stores a centre and size, so the top-left is the centre minus half the
            // size. Example: centre (50,40), size 20x10 gives left 40, top 35.
            double left = rectangleShape.center.x - rectangleShape.size.width / ((double)2);
            double top = rectangleShape.center.y - rectangleShape.size.height / ((double)2);
            double width = rectangleShape.size.width;
            double height = rectangleShape.size.height;
            IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            List<IPathCommand> commands = new List<IPathCommand>();

            // Four corners in order top-left, top-right, bottom-right, bottom-left, then close; no
            // rounding is applied here.
            commands.push(pathCommandBuilder._buildMoveToPathCommand(left, top));
            commands.push(pathCommandBuilder._buildLineToPathCommand((left + width), top));
            commands.push(pathCommandBuilder._buildLineToPathCommand((left + width), (top + height)));
            commands.push(pathCommandBuilder._buildLineToPathCommand(left, (top + height)));
            commands.push(pathCommandBuilder._buildClosePathCommand());

            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        // According to the polyline shapes to build the path
        public static IPath _buildLineShapes(List<IPolylineShape> lineShapes)
        {
            // All polylines go into one path, each as its own closed subpath, so they render as a
            // single shape.
            IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            List<IPathCommand> pathCommands = new List<IPathCommand>();
            foreach (IPolylineShape lineShape in lineShapes)
            {//build a graphicPath for every polyline shape
                List<IPoint> points = lineShape.points;
                // The first point of each polyline starts a new subpath with moveTo; later points
                // connect with lineTo.
                for (int index = 0; index < points.Count; index++)
                {//build all graphic point commands for  graphicPath
                    IPoint commandPoint = points[index];
                    if (index == 0)
                    {//if it is the first point, we should inster moveTo command, else we should lineTo command
                        pathCommands.push(pathCommandBuilder._buildMoveToPathCommand(commandPoint.x, commandPoint.y));
                    }
                    else
                    {
                        pathCommands.push(pathCommandBuilder._buildLineToPathCommand(commandPoint.x, commandPoint.y));
                    }
                }
                /* append the closePath command to the graphic path */
                if (points.Count > 0)
                {
                    pathCommands.push(pathCommandBuilder._buildClosePathCommand());
                }
            }

            return _PathBuilder._defaultPathBuilder._buildPath(pathCommands);
        }

        // According to the polygon shape to build the polygon path
        public static IPath _buildPolygonShape(IPolygonShape polygonShape)
        {
            // The same moveTo/lineTo/close pattern as the polyline builder, applied to one
            // polygon.
            IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            List<IPoint> points = polygonShape.points;
            List<IPathCommand> commands = new List<IPathCommand>();

            for (int index = 0; index < points.Count; index++)
            { //build all graphic point commands for  graphicPath
                IPoint point = points[index];
                if (index == 0)
                {//if it is the first point, we should inster moveTo command, else we should lineTo command
                    commands.push(pathCommandBuilder._buildMoveToPathCommand(point.x, point.y));
                }
                else
                {
                    commands.push(pathCommandBuilder._buildLineToPathCommand(point.x, point.y));
                }
            }

            // An empty point list yields an empty command list, which is still handed to the path
            // builder.
            if (points.Count > 0)
            {
                commands.push(pathCommandBuilder._buildClosePathCommand());
            }
            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }

        // According to the arc shape to build the arc path
        public static IPath _buildArcShape(IArcShape arcShape)
        {
            // Only circular arcs are built: unequal radii produce a path built from null commands
            // instead of an arc.
            if (arcShape.xRadius != arcShape.yRadius)
            {
                return _PathBuilder._defaultPathBuilder._buildPath(null);
            }

            return _PathBuilder._defaultPathBuilder._buildArc(arcShape.center.x, arcShape.center.y, arcShape.xRadius, arcShape.startAngle, arcShape.sweepAngle);
        }

        /// <summary>
        /// Samples a path into a polyline of X and Y values, spending roughly `size` samples across
        /// the commands according to per-command weights. Commands hold only end points, so the
        /// loop tracks the current pen position, and separately the subpath start for close. MoveTo
        /// and close add no samples.
        /// </summary>
        public static IPolyline _createPtsFromPath(IPath path, int size, _Map<PathCommandType, double> pathCommandTypeWeights)
        {
            List<double> transformedX = new List<double>(), transformedY = new List<double>();
            List<IPathCommand> pathCommands = path.commands;
            // One lerp size per command, index-aligned with pathCommands, so entry i is read for
            // command i below.
            List<double> pathCommandLerpSizes = _createArcLerpSizes(pathCommands, size, pathCommandTypeWeights);
            double lastPositionX = 0, lastPositionY = 0, firstPositionX = 0, firstPositionY = 0;
            for (int i = 0; i < pathCommands.Count; i++)
            {
                IPathCommand command = pathCommands[i];
                double lerpSize = pathCommandLerpSizes[i];
                if (command is IMoveToPathCommand)
                {
                    IMoveToPathCommand moveToCommand = command as IMoveToPathCommand;
                    double x = moveToCommand.x, y = moveToCommand.y;

                    // A moveTo only repositions the pen and records the subpath start that a later
                    // close returns to.
                    firstPositionX = lastPositionX = x;
                    firstPositionY = lastPositionY = y;
                }
                else if (command is ILineToPathCommand)
                {
                    ILineToPathCommand lineToCommand = command as ILineToPathCommand;
                    double x = lineToCommand.x, y = lineToCommand.y;

                    // X and Y are interpolated independently from the previous pen position to the
                    // line end, then appended to their own lists.
                    _LinearCurveLerp linearCurveLerpX = new _LinearCurveLerp(lastPositionX, x);
                    _LinearCurveLerp linearCurveLerpY = new _LinearCurveLerp(lastPositionY, y);

                    // The sampled values are appended in order, so the X and Y lists stay parallel
                    // as long as both lerps return the same count.
                    transformedX.push(_CurveLerp._lerpBy(linearCurveLerpX, lerpSize).toArray());
                    transformedY.push(_CurveLerp._lerpBy(linearCurveLerpY, lerpSize).toArray());

                    lastPositionX = x;
                    lastPositionY = y;
                }
                else if (command is ICurveToPathCommand)
                {
                    ICurveToPathCommand curveToCommand = command as ICurveToPathCommand;
                    double controlPointX1 = curveToCommand.cpx1, controlPointY1 = curveToCommand.cpy1, controlPointX2 = curveToCommand.cpx2, controlPointY2 = curveToCommand.cpy2, x = curveToCommand.x, y = curveToCommand.y;

                    // A cubic curve is sampled per axis from the current position through both
                    // control points to its end.
                    _CubicBezierCurveLerp curveLerpX = new _CubicBezierCurveLerp(lastPositionX, controlPointX1, controlPointX2, x);
                    _CubicBezierCurveLerp curveLerpY = new _CubicBezierCurveLerp(lastPositionY, controlPointY1, controlPointY2, y);

                    transformedX.push(_CurveLerp._lerpBy(curveLerpX, lerpSize).toArray());
                    transformedY.push(_CurveLerp._lerpBy(curveLerpY, lerpSize).toArray());

                    lastPositionX = x;
                    lastPositionY = y;
                }
                else if (command is IQuadraticCurveToPathCommand)
                {
                    IQuadraticCurveToPathCommand quadraticCurveToCommand = command as IQuadraticCurveToPathCommand;
                    double cpx = quadraticCurveToCommand.cpx,
                        cpy = quadraticCurveToCommand.cpy,
                        x = quadraticCurveToCommand.x,
                        y = quadraticCurveToCommand.y;

                    // A quadratic curve is sampled the same way with its single control point.
                    _QuadBezierCurveLerp quadCurveLerpX = new _QuadBezierCurveLerp(lastPositionX, cpx, x);
                    _QuadBezierCurveLerp quadCurveLerpY = new _QuadBezierCurveLerp(lastPositionY, cpy, y);

                    transformedX.push(_CurveLerp._lerpBy(quadCurveLerpX, lerpSize).toArray());
                    transformedY.push(_CurveLerp._lerpBy(quadCurveLerpY, lerpSize).toArray());

                    lastPositionX = x;
                    lastPositionY = y;
                }
                else if (command is IArcPathCommand)
                {
                    // Any arc form is first converted to a centre, radii and start/sweep
                    // description relative to the current position, so SVG-style and canvas-style
                    // arcs are sampled by the same routine.
                    ICanvasArcPathCommand transformedArcCommand = _PathCommandUtility._toCanvasArcPathCommand(command as IArcPathCommand, lastPositionX, lastPositionY);
                    double arcCenterX = transformedArcCommand.cx, arcCenterY = transformedArcCommand.cy, arcRadiusX = transformedArcCommand.rx, arcRadiusY = transformedArcCommand.ry;
                    int counterclockwise = transformedArcCommand.counterclockwise;
                    double arcStartAngle = transformedArcCommand.startAngle;
                    double endAngle = arcStartAngle + transformedArcCommand.sweepAngle;

                    List<double> arcTransformX = new List<double>();
                    List<double> arcTransformY = new List<double>();
                    // The arc samples are built in fresh lists because the sampler may reverse its
                    // output for counterclockwise arcs, and that must not reorder points already
                    // collected.
                    _createArcLerpDataPts(lerpSize, arcTransformX, arcTransformY, arcCenterX, arcCenterY, arcRadiusX, arcRadiusY, arcStartAngle, endAngle, counterclockwise);

                    transformedX = transformedX.concat(arcTransformX);
                    transformedY = transformedY.concat(arcTransformY);

                    // The pen moves to the end point reported for the original command, not one
                    // recomputed from the converted centre form.
                    lastPositionX = _PathCommandUtility._getCommandEndPointXCoordinate(command);
                    lastPositionY = _PathCommandUtility._getCommandEndPointYCoordinate(command);
                }
                else if (command is IClosePathCommand)
                {
                    // A close only returns the pen to the subpath start; no closing segment is
                    // sampled.
                    lastPositionX = firstPositionX;
                    lastPositionY = firstPositionY;
                }
            }

            return new _Polyline(transformedX, transformedY);
        }

        private static List<double> _createArcLerpSizes(List<IPathCommand> commands, int size, _Map<PathCommandType, double> pathCommandWeights)
        {
            // Raw per-command weights are computed first, then `_CurveLerp` converts them into
            // lerp sizes using the overall `size`.
            List<double> appropriateLerpSize = _PathUtility._calculateAppropriateLerpSizes(commands, pathCommandWeights); return _CurveLerp._getAppropriateLerpSizes(size, appropriateLerpSize);
        }

        // According to the path commands and path commands weight to get the appropriate lerp sizes
        private static List<double> _calculateAppropriateLerpSizes(List<IPathCommand> pathCommands, _Map<PathCommandType, double> pathCommandTypeWeights)
        {
            // Produces one entry per recognised command, following the same pen-position rules as
            // `_createPtsFromPath` so the entries line up with the commands.
            int commandCount = pathCommands.Count; List<double> retLerpSizes = new List<double>();
            double xLastPosition = 0, yLastPosition = 0, firstXPosition = 0, firstYPosition = 0;
            for (int i = 0; i < commandCount ; i++)
            {
                IPathCommand command = pathCommands[i];
                // The weight is looked up for every command, including moveTo and close, although
                // those two always get 0.
                double weight = pathCommandTypeWeights._get(command.type);
                if (command is IMoveToPathCommand)
                {
                    IMoveToPathCommand curMoveToCommand = command as IMoveToPathCommand;
                    double curX = curMoveToCommand.x, curY = curMoveToCommand.y;
                    retLerpSizes.push(new double[] { 0 });
                    xLastPosition = firstXPosition = curX;
                    yLastPosition = firstYPosition = curY;
                }
                else if(command is ILineToPathCommand)
                {
                    ILineToPathCommand curLineToCommand = command as ILineToPathCommand;
                    double curPositionX = curLineToCommand.x;
                    double curPositionY = curLineToCommand.y;
                    // The size is the squared straight-line distance from the pen to the end point
                    // times the type weight. Example: a line from (0,0) to (3,4) with weight 2
                    // gives 25 * 2 = 50.
                    double pathLength = Math.pow((curPositionX - xLastPosition), 2.0) + Math.pow((curPositionY - yLastPosition), 2.0);
                    retLerpSizes.push(new double[] { pathLength * weight });
                    xLastPosition = curPositionX;
                    yLastPosition = curPositionY;
                }
                else if(command is ICurveToPathCommand)
                {
                    ICurveToPathCommand curCurveToCommand = command as ICurveToPathCommand;
                    double curPositionX = curCurveToCommand.x;
                    double curPositionY = curCurveToCommand.y;
                    // Curves use the same squared end-to-end distance; control points do not
                    // affect the size.
                    double curveLength = Math.pow((curPositionX - xLastPosition), 2.0) + Math.pow((curPositionY - yLastPosition), 2.0);
                    retLerpSizes.push(new double[] { curveLength * weight });
                    xLastPosition = curPositionX;
                    yLastPosition = curPositionY;
                }
                else if(command is IQuadraticCurveToPathCommand)
                {
                    IQuadraticCurveToPathCommand curQuadraticCurveToCommand = command as IQuadraticCurveToPathCommand;
                    double curPositionX = curQuadraticCurveToCommand.x;
                    double curPositionY = curQuadraticCurveToCommand.y;
                    double quadLength2 = Math.pow((curPositionX - xLastPosition), 2.0) + Math.pow((curPositionY - yLastPosition), 2.0);
                    retLerpSizes.push(new double[] { quadLength2 * weight });
                    xLastPosition = curPositionX;
                    yLastPosition = curPositionY;
                }
                else if(command is ISvgArcPathCommand)
                {
                    ISvgArcPathCommand arcToCommand = command as ISvgArcPathCommand;
                    // SVG-style arcs carry their end point directly, so the same squared-distance
                    // rule applies.
                    double xc = arcToCommand.x, yc = arcToCommand.y;
                    double lerpSize2 = Math.pow((xc - xLastPosition), 2.0) + Math.pow((yc - yLastPosition), 2.0);
                    retLerpSizes.push(new double[] { lerpSize2 * weight });
                    xLastPosition = xc;
                    yLastPosition = yc;
                }
                else if(command is ICanvasArcPathCommand)
                {
                    ICanvasArcPathCommand transformedCommand = command as ICanvasArcPathCommand;
                    // Canvas-style arcs store a centre and angles, so the end point is computed as
                    // the centre plus the radii times cos and sin of startAngle + sweepAngle.
                    double centerX = transformedCommand.cx, centerY = transformedCommand.cy, radius = transformedCommand.rx, yRadius = transformedCommand.ry, currentAngle = transformedCommand.startAngle + transformedCommand.sweepAngle;
                    double endPositionX = centerX + radius * Math.cos(currentAngle);
                    double yPositionEnd2 = centerY + yRadius * Math.sin(currentAngle);
                    double arcLength = Math.pow((endPositionX - xLastPosition), 2.0) + Math.pow((yPositionEnd2 - yLastPosition), 2.0);
                    retLerpSizes.push(new double[] { arcLength * weight });
                    xLastPosition = endPositionX;
                    yLastPosition = yPositionEnd2;
                }
                else if(command is IClosePathCommand)
                {
                    // Close gets zero size and returns the tracked position to the subpath start.
                    retLerpSizes.push(new double[] { 0 });
                    xLastPosition = firstXPosition;
                    yLastPosition = firstYPosition;
                }
            }

            return retLerpSizes;
        }

        /// <summary>
        /// Appends points sampled along an elliptical arc to the given lists. The arc's end point
        /// is always added, so a target of n points yields the loop samples plus that end point.
        /// </summary>
        private static void _createArcLerpDataPts(double targetPointCount, List<double> transformedX, List<double> transformedY, double arcCenterX, double arcCenterY, double arcRadiusX, double arcRadiusY, double arcStartAngle, double arcEndAngle, int counterclockwise)
        {
            // Fewer than one requested point means no output at all, not even the end point.
            if (targetPointCount < ((double)1))
            {
                return;
            }

            // One point is reserved for the end point appended after the loop.
            targetPointCount -= ((double)1);
            // For counterclockwise arcs the bounds are swapped so the loop always walks upward in
            // angle; the output is reversed at the end to restore the arc's direction.
            double startAngle = counterclockwise == 0 ? arcStartAngle : arcEndAngle;
            double endAngle = counterclockwise == 0 ? arcEndAngle : arcStartAngle;
            // The step divides the span by half the remaining count. Example: 9 points give 8, a
            // span of pi/2 then gives a step of pi/8, so the loop emits about four angles before
            // the end point.
            double deltaAngleOffset = Math.abs((endAngle - startAngle)) / (targetPointCount / ((double)2));
            if (deltaAngleOffset != ((double)0))
            {
                // If the step is too small to change startAngle in floating point, the loop would
                // never advance, so the step is scaled up by 10 until it does.
                while (startAngle + deltaAngleOffset == startAngle)
                {
                    deltaAngleOffset *= ((double)10);
                }
            }

            double tempOffseted = ((double)0.0001);
            // If endAngle is not above startAngle, the loop adds nothing and only the end point
            // below is emitted.
            for (double currentAngle = startAngle; currentAngle < endAngle; currentAngle += deltaAngleOffset)
            {
                // Accumulated rounding can leave currentAngle a hair below endAngle; this
                // tolerance stops the loop there so the end point is not emitted twice.
                if (Math.abs((currentAngle - endAngle)) < tempOffseted)
                {
                    break;
                }

                double cosValue = Math.cos(currentAngle), sinValue = Math.sin(currentAngle);
                double xPosition = cosValue * arcRadiusX + arcCenterX;
                double yPosition = sinValue * arcRadiusY + arcCenterY;
                transformedX.push(new double[] { xPosition });
                transformedY.push(new double[] { yPosition });
            }

            // The exact end point is computed from endAngle rather than from the last step, so the
            // sampled arc always finishes precisely on it.
            double xEndPosition = arcCenterX + arcRadiusX * Math.cos(endAngle);
            double yEndPosition = arcCenterY + arcRadiusY * Math.sin(endAngle);
            transformedX.push(new double[] { xEndPosition });
            transformedY.push(new double[] { yEndPosition });

            // Reversing the counterclockwise output puts the point at arcStartAngle first, so the
            // samples run from the arc's start to its end.
            if (counterclockwise == 1 && transformedX.Count > 1)
            {
                transformedX.reverse();
                if (transformedY.Count > 1)
                {
                    transformedY.reverse();
                }
            }
        }
    }
}
