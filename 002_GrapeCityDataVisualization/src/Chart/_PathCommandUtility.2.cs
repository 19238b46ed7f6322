/*
 * Reads and converts chart path commands: it finds where a command ends, tracks the current pen
 * position of a command list, serializes a path into an SVG-style path data string, and converts
 * arcs between the SVG endpoint form and the canvas center-and-angle form. The end-point helpers
 * feed the current-position helpers, and both arc forms share the same flag rules: largeArcFlag is
 * 1 when the sweep exceeds π in magnitude, and sweepFlag is 1 unless the sweep is negative. Arc
 * conversion to canvas form needs the pen position before the arc, which callers can obtain from
 * the current-position helpers.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathCommandUtility
    {
        /// <summary>
        /// Returns the x where the command leaves the pen. Canvas arcs store no end point, so it is
        /// computed on the ellipse at startAngle + sweepAngle. For example, cx 10, rx 5, start 0
        /// and sweep π/2 give 10 + 5·cos(π/2) ≈ 10. Close-path and any other unlisted type fall
        /// through to 0.
        /// </summary>
        public static double _getCommandEndPointXCoordinate(IPathCommand pathCommand)
        {
            if (pathCommand is IMoveToPathCommand)
            {
                return (pathCommand as IMoveToPathCommand).x;
            }
            else if (pathCommand is ILineToPathCommand)
            {
                return (pathCommand as ILineToPathCommand).x;
            }
            else if (pathCommand is ICurveToPathCommand)
            {
                return (pathCommand as ICurveToPathCommand).x;
            }
            else if (pathCommand is IQuadraticCurveToPathCommand)
            {
                return (pathCommand as IQuadraticCurveToPathCommand).x;
            }
            else if (pathCommand is ISvgArcPathCommand)
            {
                return (pathCommand as ISvgArcPathCommand).x;
            }
            else if (pathCommand is ICanvasArcPathCommand)
            {
                // The canvas end point uses only the center, radii and final angle; the rotation
                // field does not enter this formula.
                var canvasArcPathCommand = pathCommand as ICanvasArcPathCommand;
                return canvasArcPathCommand.cx + canvasArcPathCommand.rx * Math.cos(canvasArcPathCommand.startAngle + canvasArcPathCommand.sweepAngle);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Y counterpart of _getCommandEndPointXCoordinate: cy + ry·sin(end angle) for canvas arcs,
        /// and 0 for unlisted types, including close-path.
        /// </summary>
        public static double _getCommandEndPointYCoordinate(IPathCommand pathCommand)
        {
            if (pathCommand is IMoveToPathCommand)
            {
                return (pathCommand as IMoveToPathCommand).y;
            }
            else if (pathCommand is ILineToPathCommand)
            {
                return (pathCommand as ILineToPathCommand).y;
            }
            else if (pathCommand is ICurveToPathCommand)
            {
                return (pathCommand as ICurveToPathCommand).y;
            }
            else if (pathCommand is IQuadraticCurveToPathCommand)
            {
                return (pathCommand as IQuadraticCurveToPathCommand).y;
            }
            else if (pathCommand is ISvgArcPathCommand)
            {
                return (pathCommand as ISvgArcPathCommand).y;
            }
            else if (pathCommand is ICanvasArcPathCommand)
            {
                var canvasArcPathCommand = pathCommand as ICanvasArcPathCommand;
                return canvasArcPathCommand.cy + canvasArcPathCommand.ry * Math.sin(canvasArcPathCommand.startAngle + canvasArcPathCommand.sweepAngle);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Scans backwards so the most recent move-to wins, because that move-to opened the
        /// sub-path a trailing close-path returns to. A list without any move-to yields (0,0).
        /// </summary>
        public static IPoint _getSubPathStartPoint(List<IPathCommand> pathCommands)
        {
            for (var i = pathCommands.Count - 1; i >= 0; i--)
            {
                if (pathCommands[i] is IMoveToPathCommand)
                {
                    var moveTo = pathCommands[i] as IMoveToPathCommand;
                    return DrawingFactory.buildPoint(moveTo.x, moveTo.y);
                }
            }
            return DrawingFactory.buildPoint(0, 0);
        }

        /// <summary>
        /// Current pen x after the whole list: a trailing close-path sends the pen back to the
        /// sub-path start, and any other last command leaves it at that command's end point. Null
        /// or empty lists give 0.
        /// </summary>
        public static double _getPathCommandsCurrentX(List<IPathCommand> pathCommands)
        {
            if (pathCommands != null)
            {
                if (pathCommands.Count > 0)
                {
                    var lastPathCommand = pathCommands[pathCommands.Count - 1];
                    // Close-path has no coordinates of its own, so without this branch the
                    // end-point helper would return 0 instead of the sub-path start.
                    if (lastPathCommand is IClosePathCommand)
                    {
                        return _getSubPathStartPoint(pathCommands).x;
                    }
                    else
                    {
                        return _getCommandEndPointXCoordinate(lastPathCommand);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Mirrors _getPathCommandsCurrentX for y, with the same null, empty and close-path
        /// handling.
        /// </summary>
        public static double _getPathCommandsCurrentY(List<IPathCommand> pathCommands)
        {
            if (pathCommands != null)
            {
                if (pathCommands.Count > 0)
                {
                    var lastPathCommand = pathCommands[pathCommands.Count - 1];
                    if (lastPathCommand is IClosePathCommand)
                    {
                        return _getSubPathStartPoint(pathCommands).y;
                    }
                    else
                    {
                        return _getCommandEndPointYCoordinate(lastPathCommand);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds path data from the letters M, L, C, Q, A and Z. SVG paths already carry their own
        /// expression and are returned as is. With autoFix, every number is written through
        /// toFixed(round) rather than toString(). Command types not listed below add nothing to the
        /// string.
        /// </summary>
        public static string _getPathExpression(IPath path, bool autoFix = false)
        {
            if (path is ISvgPath)
            {
                return (path as ISvgPath)._getExpression();
            }
            var expression = "";
            // Digit count passed to toFixed when autoFix is set.
            var round = 26;
            foreach (var pathCommand in path.commands)
            {
                var moveToPathCommand = pathCommand as IMoveToPathCommand;
                var lineToPathCommand = pathCommand as ILineToPathCommand;
                var curveToPathCommand = pathCommand as ICurveToPathCommand;
                var quadraticCurveToPathCommand = pathCommand as IQuadraticCurveToPathCommand;
                var svgArcPathCommand = pathCommand as ISvgArcPathCommand;
                var canvasArcPathCommand = pathCommand as ICanvasArcPathCommand;

                // Each branch emits the command letter followed by its comma-separated operands in
                // SVG order, for example "L3,4" for a line to (3,4).
                if (pathCommand is IMoveToPathCommand)
                {
                    var x = autoFix ? moveToPathCommand.x.toFixed(round) : moveToPathCommand.x.toString();
                    var y = autoFix ? moveToPathCommand.y.toFixed(round) : moveToPathCommand.y.toString();
                    expression += "M" + x + "," + y + ",";
                }
                else if (pathCommand is ILineToPathCommand)
                {
                    var x = autoFix ? lineToPathCommand.x.toFixed(round) : lineToPathCommand.x.toString();
                    var y = autoFix ? lineToPathCommand.y.toFixed(round) : lineToPathCommand.y.toString();
                    expression += "L" + x + "," + y;
                }
                else if (pathCommand is ICurveToPathCommand)
                {
                    var cpx1 = autoFix ? curveToPathCommand.cpx1.toFixed(round) : curveToPathCommand.cpx1.toString();
                    var cpy1 = autoFix ? curveToPathCommand.cpy1.toFixed(round) : curveToPathCommand.cpy1.toString();
                    var cpx2 = autoFix ? curveToPathCommand.cpx2.toFixed(round) : curveToPathCommand.cpx2.toString();
                    var cpy2 = autoFix ? curveToPathCommand.cpy2.toFixed(round) : curveToPathCommand.cpy2.toString();
                    var x = autoFix ? curveToPathCommand.x.toFixed(round) : curveToPathCommand.x.toString();
                    var y = autoFix ? curveToPathCommand.y.toFixed(round) : curveToPathCommand.y.toString();
                    expression += "C" + cpx1 + "," + cpy1 + "," + cpx2 + "," + cpy2 + "," + x + "," + y;
                }
                else if (pathCommand is IQuadraticCurveToPathCommand)
                {
                    var cpx = autoFix ? quadraticCurveToPathCommand.cpx.toFixed(round) : quadraticCurveToPathCommand.cpx.toString();
                    var cpy = autoFix ? quadraticCurveToPathCommand.cpy.toFixed(round) : quadraticCurveToPathCommand.cpy.toString();
                    var x = autoFix ? quadraticCurveToPathCommand.x.toFixed(round) : quadraticCurveToPathCommand.x.toString();
                    var y = autoFix ? quadraticCurveToPathCommand.y.toFixed(round) : quadraticCurveToPathCommand.y.toString();
                    expression += "Q" + cpx + "," + cpy + "," + x + "," + y + ",";
                }
                else if (pathCommand is ISvgArcPathCommand)
                {
                    var rx = autoFix ? svgArcPathCommand.rx.toFixed(round) : svgArcPathCommand.rx.toString();
                    var ry = autoFix ? svgArcPathCommand.ry.toFixed(round) : svgArcPathCommand.ry.toString();
                    var rotation = autoFix ? svgArcPathCommand.rotation.toFixed(round) : svgArcPathCommand.rotation.toString();
                    var x = autoFix ? svgArcPathCommand.x.toFixed(round) : svgArcPathCommand.x.toString();
                    var y = autoFix ? svgArcPathCommand.y.toFixed(round) : svgArcPathCommand.y.toString();
                    expression += "A" + rx + "," + ry + "," + rotation + "," + svgArcPathCommand.largeArcFlag + "," + svgArcPathCommand.sweepFlag + "," + x + "," + y;
                }
                else if (pathCommand is ICanvasArcPathCommand)
                {
                    var cx = canvasArcPathCommand.cx;
                    var cy = canvasArcPathCommand.cy;
                    var radiusX = canvasArcPathCommand.rx;
                    var radiusY = canvasArcPathCommand.ry;
                    var startAngle = canvasArcPathCommand.startAngle;
                    var sweepAngle = canvasArcPathCommand.sweepAngle;
                    var endAngle = startAngle + sweepAngle;
                    var largeArcFlag = Math.abs(sweepAngle) > Math.PI ? 1 : 0;
                    var sweepFlag = sweepAngle < 0 ? 0 : 1;
                    var endX = cx + radiusX * Math.cos(endAngle);
                    var endY = cy + radiusY * Math.sin(endAngle);
                    var rx = autoFix ? radiusX.toFixed(round) : radiusX.toString();
                    var ry = autoFix ? radiusY.toFixed(round) : radiusY.toString();
                    var x = autoFix ? endX.toFixed(round) : endX.toString();
                    var y = autoFix ? endY.toFixed(round) : endY.toString();
                    var rotation = autoFix ? canvasArcPathCommand.rotation.toFixed(round) : canvasArcPathCommand.rotation.toString();
                    expression += "A" + rx + "," + ry + "," + rotation + "," + largeArcFlag + "," + sweepFlag + "," + x + "," + y;
                }
                else if (pathCommand is IClosePathCommand)
                {
                    expression += "Z";
                }
            }
            return expression;
        }

        /// <summary>
        /// Converts an SVG endpoint arc into center form, given the pen position (currentX1,
        /// currentY1) before the arc. Canvas arcs are returned unchanged. Trace: pen (0,0), target
        /// (2,0), rx = ry = 1, rotation 0, flags 0 and 1 give x1' = -1, y1' = 0, lambda 1, sqRoot
        /// 0, center (1,0), start π and sweep π.
        /// </summary>
        public static ICanvasArcPathCommand _toCanvasArcPathCommand(IArcPathCommand command, double currentX1, double currentY1)
        {
            if (command is ICanvasArcPathCommand)
            {
                return command as ICanvasArcPathCommand;
            }
            var svgarcPathCommand = command as ISvgArcPathCommand;
            var rx = svgarcPathCommand.rx;
            var ry = svgarcPathCommand.ry;
            var rotation = svgarcPathCommand.rotation;
            var largeArcFlag = svgarcPathCommand.largeArcFlag;
            var sweepFlag = svgarcPathCommand.sweepFlag;
            var x = svgarcPathCommand.x;
            var y = svgarcPathCommand.y;

            double x1Prime, y1Prime, sqRoot, cxPrime, cyPrime, cx, cy, startAngle, sweepAngle;
            // Rotates half the chord vector by -rotation, so that later steps work in the
            // ellipse's own axis frame, centered on the chord midpoint.
            x1Prime = Math.cos(rotation) * (currentX1 - x) / 2.00 + Math.sin(rotation) * (currentY1 - y) / 2.00;
            y1Prime = -Math.sin(rotation) * (currentX1 - x) / 2.00 + Math.cos(rotation) * (currentY1 - y) / 2.00;

            // A lambda above 1 means the radii are too small to reach both end points. Scaling
            // both radii by √lambda makes the ellipse pass exactly through them.
            double lambda = Math.pow(x1Prime, 2) / Math.pow(rx, 2) + Math.pow(y1Prime, 2) / Math.pow(ry, 2);
            if(lambda > 1)
            {
                rx *= Math.sqrt(lambda);
                ry *= Math.sqrt(lambda);
            }

            // Of the two candidate centers, the sign picks the one that matches the flags: it is
            // negative when largeArcFlag equals sweepFlag.
            sqRoot = ((largeArcFlag == sweepFlag) ? -1 : 1) * Math.sqrt((Math.pow(rx, 2) * Math.pow(ry, 2) - Math.pow(rx, 2) * Math.pow(y1Prime, 2) - Math.pow(ry, 2) * Math.pow(x1Prime, 2)) / (Math.pow(rx, 2) * Math.pow(y1Prime, 2) + Math.pow(ry, 2) * Math.pow(x1Prime, 2)));
            // A slightly negative radicand from rounding, or 0/0 when the end points coincide,
            // gives NaN. Zero puts the center on the chord midpoint, as in the trace above.
            if(Functions.isNaN(sqRoot))
            {
                sqRoot = 0;
            }
            cxPrime = sqRoot * rx * y1Prime / ry;
            cyPrime = -sqRoot * ry * x1Prime / rx;

            // Rotates the center back by rotation and shifts it from the chord midpoint into user
            // space.
            cx = (currentX1 + x) / 2.00 + Math.cos(rotation) * cxPrime - Math.sin(rotation) * cyPrime;
            cy = (currentY1 + y) / 2.00 + Math.sin(rotation) * cxPrime + Math.cos(rotation) * cyPrime;

            // U is the unit x-axis. V and W are the directions from the center to the start and
            // end points, scaled by the radii so the ellipse behaves as a unit circle.
            List<double> U = new List<double>() { 1, 0 };
            List<double> V = new List<double>() { (x1Prime - cxPrime) / rx,
                  (y1Prime - cyPrime) / ry };
            List<double> W = new List<double>() { (-x1Prime - cxPrime) / rx,
                (-y1Prime - cyPrime) / ry };
            double angleU_V = getAngleOfLine(U,V);
            double angleV_W = getAngleOfLine(V,W);

            startAngle = angleU_V;
            sweepAngle = angleV_W;
            // Floating error can push the cosine just past ±1, where acos returns NaN. These
            // checks pin such cases to a half turn or to zero.
            if(getCosOfLines(V,W) <= -1)
            {
                sweepAngle = Math.PI;
            }
            if(getCosOfLines(V,W) >= 1)
            {
                sweepAngle = 0;
            }
            // The SVG sweep flag fixes the direction. A sweep of the wrong sign is moved by a full
            // turn, so, for example, +π/2 with sweepFlag 0 becomes -3π/2.
            if(sweepFlag == 0 && sweepAngle > 0)
            {
                sweepAngle -= 2 * Math.PI;
            }
            if(sweepFlag == 1 && sweepAngle < 0)
            {
                sweepAngle += 2 * Math.PI;
            }
            // Canvas arcs count direction the other way round: sweepFlag 1 maps to anticlockwise
            // 0.
            var antiClockwiseFlag = 1 - sweepFlag;
            return new _CanvasArcPathCommand(rx, ry, rotation, cx, cy, startAngle, sweepAngle, antiClockwiseFlag);
        }

        /// <summary>
        /// Converts center form into SVG endpoint form; SVG arcs are returned unchanged. Example: a
        /// sweep of -3π/2 gives largeArcFlag 1 and sweepFlag 0. The end point is taken on the
        /// ellipse at the final angle.
        /// </summary>
        public static ISvgArcPathCommand _toSvgArcPathCommand(IArcPathCommand command)
        {
            if(command is ISvgArcPathCommand)
            {
                return command as ISvgArcPathCommand;
            }
            var canvasArcPathCommand = command as ICanvasArcPathCommand;
            var cx = canvasArcPathCommand.cx;
            var cy = canvasArcPathCommand.cy;
            var rx = canvasArcPathCommand.rx;
            var ry = canvasArcPathCommand.ry;
            var rotation = canvasArcPathCommand.rotation;
            var startAngle = canvasArcPathCommand.startAngle;
            var angleExtent = canvasArcPathCommand.sweepAngle;
            var largeArcFlag = Math.abs(angleExtent) > Math.PI ? 1 : 0;
            var sweepFlag = angleExtent < 0 ? 0 : 1;
            var x = cx + rx * Math.cos(startAngle + angleExtent);
            var y = cy + ry * Math.sin(startAngle + angleExtent);
            return new _SvgArcPathCommand(rx, ry, rotation, largeArcFlag, sweepFlag, x, y);
        }

        /// <summary>
        /// Signed angle from u to v in [-π, π]. It is negative when the cross product u0·v1 - u1·v0
        /// is negative, that is, when v lies clockwise of u in a y-up sense.
        /// </summary>
        private static double getAngleOfLine(List<double> u, List<double> v)
        {
            return (u[0] * v[1] < u[1] * v[0] ? -1 : 1) * Math.acos(getCosOfLines(u,v));
        }

        /// <summary>
        /// Cosine of the angle between u and v as dot product over the product of lengths. A
        /// zero-length vector divides by zero.
        /// </summary>
        private static double getCosOfLines(List<double> u, List<double> v)
        {
            return (u[0] * v[0] + u[1] * v[1]) / (getLengthOfVector(u) * getLengthOfVector(v));
        }

        /// <summary>
        /// Euclidean length of a two-element vector.
        /// </summary>
        private static double getLengthOfVector(List<double> v)
        {
            return Math.sqrt(Math.pow(v[0], 2) + Math.pow(v[1], 2));
        }
    }
}
