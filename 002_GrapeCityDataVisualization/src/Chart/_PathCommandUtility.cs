/*
 * Helper routines for lists of path commands: they find where the pen sits after a sequence of
 * commands, turn commands into an SVG-style path string, and convert arcs between the centre-based
 * canvas form and the endpoint-based SVG form. The current-point methods look at the last command.
 * For a close-path, they scan back for the latest move-to. The expression builder walks the
 * commands in order and derives the SVG end point and flags for canvas arcs inline. Converting an
 * SVG arc to canvas form needs the pen position before the arc, which the current-point methods
 * can supply; private vector helpers provide the signed angles for that conversion.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state.
    /// </summary>
    public class _PathCommandUtility
    {
        /** @ignore */
        public static double _getCommandEndPointXCoordinate(IPathCommand pathCommand)
        {
            // Returns the x where the pen ends after this command, testing types in this order;
            // any other type, such as a close-path, yields 0.
            if (pathCommand is IMoveToPathCommand)
                return(pathCommand as IMoveToPathCommand).x;
            if (pathCommand is ILineToPathCommand)
                return(pathCommand as ILineToPathCommand).x;
            if (pathCommand is ICurveToPathCommand)
                return(pathCommand as ICurveToPathCommand).x;
            if (pathCommand is IQuadraticCurveToPathCommand)
                return(pathCommand as IQuadraticCurveToPathCommand).x;
            if (pathCommand is ISvgArcPathCommand)
                return(pathCommand as ISvgArcPathCommand).x;
            if (pathCommand is ICanvasArcPathCommand)
            {
                // A canvas arc stores a centre and angles rather than an end point, so the end
                // lies at angle startAngle + sweepAngle on the ellipse; e.g. cx 10, rx 5, start 0,
                // sweep π gives 10 + 5·cos π = 5.
                var command = (pathCommand as ICanvasArcPathCommand);
                return (
                    command.cx + command.rx * Math.cos(command.startAngle + command.sweepAngle)
                );
            }
            return 0;
        }

        /** @ignore */
        public static double _getCommandEndPointYCoordinate(IPathCommand pathCommand)
        {
            // Mirrors the x version using cy, ry and sine; unlisted types also give 0.
            if (pathCommand is IMoveToPathCommand)
                return (pathCommand as IMoveToPathCommand).y;
            if (pathCommand is ILineToPathCommand)
                return(pathCommand as ILineToPathCommand).y;
            if (pathCommand is ICurveToPathCommand)
                return(pathCommand as ICurveToPathCommand).y;
            if (pathCommand is IQuadraticCurveToPathCommand)
                return (pathCommand as IQuadraticCurveToPathCommand).y;
            if (pathCommand is ISvgArcPathCommand)
                return(pathCommand as ISvgArcPathCommand).y;
            if (pathCommand is ICanvasArcPathCommand)
            {
                // Example: cy 0, ry 5, start 0, sweep π/2 gives 0 + 5·sin(π/2) = 5.
                var command = (pathCommand as ICanvasArcPathCommand);
                return (
                    command.cy + command.ry * Math.sin(command.startAngle + command.sweepAngle)
                );
            }
            return 0;
        }

        /** @ignore */
        public static IPoint _getSubPathStartPoint(List<IPathCommand> pathCommands)
        {
            // Scans from the end so the most recent move-to wins, which is where the last subpath
            // began; with no move-to, or an empty list, the origin is returned.
            for (double i = pathCommands.Count - 1; i >= 0; i--)
            {
                if (pathCommands.get(i) is IMoveToPathCommand)
                {
                    IMoveToPathCommand command = pathCommands.get(i) as IMoveToPathCommand;
                    return DrawingFactory.buildPoint(command.x, command.y);
                }
            }
            return DrawingFactory.buildPoint(0, 0);
        }

        /** @ignore */
        public static double _getPathCommandsCurrentX(List<IPathCommand> pathCommands)
        {
            // Null or empty lists give 0. A trailing close-path returns the pen to the start of
            // its subpath, so that start is used instead of the command's own coordinates.
            if(pathCommands != null)
            {
                if (pathCommands.Count <= 0) return 0;

                IPathCommand endPointCommand = pathCommands.get(pathCommands.Count - 1);
                if (endPointCommand is IClosePathCommand)
                {
                    return _getSubPathStartPoint(pathCommands).x;
                }

                return _getCommandEndPointXCoordinate(endPointCommand);
            }
            return 0;
        }

        /** @ignore */
        public static double _getPathCommandsCurrentY(List<IPathCommand> pathCommands)
        {
            // Same rule as the x version, applied to y.
            if (pathCommands != null)
            {
                if (pathCommands.Count <= 0) return 0;

                IPathCommand endPointCommand = pathCommands.get(pathCommands.Count - 1);
                if (endPointCommand is IClosePathCommand)
                {
                    return _getSubPathStartPoint(pathCommands).y;
                }

                return _getCommandEndPointYCoordinate(endPointCommand);
            }
            return 0;
        }

        /** @ignore */
        public static string _getPathExpression(IPath path, bool autoFix = false)
        {
            // SVG paths already carry their own expression text, so autoFix has no effect on them.
            if (path is ISvgPath)
            {
                return (path as ISvgPath)._getExpression();
            }

            return _getPathExpression(path.commands, autoFix);
        }

        /// <summary>
        /// Appends one SVG path segment per command in list order; a command of any type not tested
        /// here adds nothing to the string.
        /// </summary>
        private static string _getPathExpression(List<IPathCommand> commands, bool autoFix)
        {
            // Digit count passed to toFixed when autoFix is set; without autoFix each number is
            // written in its default toString form.
            var precise = 26;
            var str = "";
            foreach (var command in commands)
            {
                if( command is IMoveToPathCommand)
                {
                    var moveToCommand = command as IMoveToPathCommand;
                    var xs = autoFix ? moveToCommand.x.toFixed(precise) : moveToCommand.x.toString();
                    var ys = autoFix ? moveToCommand.y.toFixed(precise) : moveToCommand.y.toString();
                    str += "M" + xs + "," + ys + ",";
                }
                else if( command is ILineToPathCommand)
                {
                    var lineToCommand = command as ILineToPathCommand;
                    var xs = autoFix ? lineToCommand.x.toFixed(precise) : lineToCommand.x.toString();
                    var ys = autoFix ? lineToCommand.y.toFixed(precise) : lineToCommand.y.toString();
                    str += "L" + xs + "," + ys;
                }
                else if( command is ICurveToPathCommand)
                {
                    var curveToCommand = command as ICurveToPathCommand;
                    var cpx1s = autoFix ? curveToCommand.cpx1.toFixed(precise) : curveToCommand.cpx1.toString();
                    var cpy1s = autoFix ? curveToCommand.cpy1.toFixed(precise) : curveToCommand.cpy1.toString();
                    var cpx2s = autoFix ? curveToCommand.cpx2.toFixed(precise) : curveToCommand.cpx2.toString();
                    var cpy2s = autoFix ? curveToCommand.cpy2.toFixed(precise) : curveToCommand.cpy2.toString();
                    var xs = autoFix ? curveToCommand.x.toFixed(precise) : curveToCommand.x.toString();
                    var ys = autoFix ? curveToCommand.y.toFixed(precise) : curveToCommand.y.toString();
                    str += "C" + cpx1s + "," + cpy1s + "," + cpx2s + "," + cpy2s + "," + xs + "," + ys;
                }
                else if( command is IQuadraticCurveToPathCommand)
                {
                    var quadraticCurveToCommand = command as IQuadraticCurveToPathCommand;
                    var cpxs = autoFix ? quadraticCurveToCommand.cpx.toFixed(precise) : quadraticCurveToCommand.cpx.toString();
                    var cpys = autoFix ? quadraticCurveToCommand.cpy.toFixed(precise) : quadraticCurveToCommand.cpy.toString();
                    var xs = autoFix ? quadraticCurveToCommand.x.toFixed(precise) : quadraticCurveToCommand.x.toString();
                    var ys = autoFix ? quadraticCurveToCommand.y.toFixed(precise) : quadraticCurveToCommand.y.toString();
                    str += "Q" + cpxs + "," + cpys + "," + xs + "," + ys + ",";
                }
                else if( command is ISvgArcPathCommand)
                {
                    var svgArcCommand = command as ISvgArcPathCommand;
                    var rxs = autoFix ? svgArcCommand.rx.toFixed(precise) : svgArcCommand.rx.toString();
                    var rys = autoFix ? svgArcCommand.ry.toFixed(precise) : svgArcCommand.ry.toString();
                    var rotations = autoFix ? svgArcCommand.rotation.toFixed(precise) : svgArcCommand.rotation.toString();
                    var xs = autoFix ? svgArcCommand.x.toFixed(precise) : svgArcCommand.x.toString();
                    var ys = autoFix ? svgArcCommand.y.toFixed(precise) : svgArcCommand.y.toString();
                    // The two flag values are written exactly as stored, unlike the canvas branch
                    // below, which derives them from the sweep.
                    str += "A" + rxs + "," + rys + "," + rotations + "," + svgArcCommand.largeArcFlag + "," + svgArcCommand.sweepFlag + "," + xs + "," + ys;
                }
                else if (command is ICanvasArcPathCommand)
                {
                    // Converts the centre-based arc to SVG form inline, using the same rules as
                    // _toSvgArcPathCommand: the end point lies at start + sweep, and only the end
                    // point is emitted because the pen already sits at the arc's start.
                    var canvasArcCommand = (ICanvasArcPathCommand)command;
                    double startAngle, sweepAngle, endAngle, x1, y1;
                    double rx, ry;
                    int largeArcFlag, sweepFlag;

                    startAngle = canvasArcCommand.startAngle;
                    sweepAngle = canvasArcCommand.sweepAngle;
                    endAngle = startAngle + sweepAngle;

                    rx = canvasArcCommand.rx;
                    ry = canvasArcCommand.ry;

                    x1 = canvasArcCommand.cx + rx * Math.cos(endAngle);
                    y1 = canvasArcCommand.cy + ry * Math.sin(endAngle);

                    // Example: a sweep of −3π/2 has magnitude above π, so largeArcFlag is 1, and
                    // being negative gives sweepFlag 0; a sweep of exactly 0 gives sweepFlag 1.
                    largeArcFlag = Math.abs(sweepAngle) > Math.PI ? 1 : 0;
                    sweepFlag = (sweepAngle < 0) == false ? 1 : 0;

                    var rxs = autoFix ? rx.toFixed(precise) : rx.toString();
                    var rys = autoFix ? ry.toFixed(precise) : ry.toString();
                    var xs = autoFix ? x1.toFixed(precise) : x1.toString();
                    var ys = autoFix ? y1.toFixed(precise) : y1.toString();
                    var rotations = autoFix ? canvasArcCommand.rotation.toFixed(precise) : canvasArcCommand.rotation.toString();
                    str += "A" + rxs + "," + rys + "," + rotations + "," + largeArcFlag + "," + sweepFlag + "," + xs + "," + ys;
                }
                else if( command is IClosePathCommand)
                {
                    // A close-path carries no coordinates, only its letter.
                    str += "Z";
                }

            }
            return str;
        }

        /** @ignore */
        public static ICanvasArcPathCommand _toCanvasArcPathCommand(IArcPathCommand command, double currentX1, double currentY1)
        {
            // Canvas arcs are returned unchanged. Any other arc is read as an SVG arc, and a type
            // that is neither makes svgArcCommand null, so the first property read throws.
            // currentX1 and currentY1 must be the pen position before the arc, since an SVG arc
            // stores only its end point.
            if (command is ICanvasArcPathCommand)
            {
                return command as ICanvasArcPathCommand;
            }
            else
            {
                var svgArcCommand = command as ISvgArcPathCommand;
                var rx = svgArcCommand.rx;
                var ry = svgArcCommand.ry;
                var rotation = svgArcCommand.rotation;
                var largeArcFlag = svgArcCommand.largeArcFlag;
                var sweepFlag = svgArcCommand.sweepFlag;
                var x2 = svgArcCommand.x;
                var y2 = svgArcCommand.y;

                var x1 = currentX1;
                var y1 = currentY1;

                // Half the start-to-end difference, rotated by minus rotation into the ellipse's
                // own axes; in this frame the centre lies on a line through the chord's midpoint.
                var x1Pt = 
                    (Math.cos(rotation) * (x1 - x2)) / 2.0 
                    + (Math.sin(rotation) * (y1 - y2)) / 2.0;
                var y1Pt = 
                    -Math.sin(rotation) * (x1 - x2) / 2.0 
                    + Math.cos(rotation) * (y1 - y2) / 2.0;

                var lambda = 
                    Math.pow(x1Pt, 2.0) / Math.pow(rx, 2.0) 
                    + Math.pow(y1Pt, 2.0) / Math.pow(ry, 2.0);
                // A lambda above 1 means the radii are too small to reach both endpoints, so both
                // are scaled by the same factor until the ellipse just passes through them.
                if (lambda > 1.0)
                {
                    rx *= Math.sqrt(lambda);
                    ry *= Math.sqrt(lambda);
                }

                // Scale for the offset from the chord midpoint to the centre; the sign picks which
                // of the two fitting centres is used, flipping when both flags are equal.
                var cc = (largeArcFlag == sweepFlag ? -1 : 1) * 
                            (
                                Math.sqrt(
                                    (
                                        Math.pow(rx, 2.0) * Math.pow(ry, 2.0) 
                                        - Math.pow(rx, 2.0) * Math.pow(y1Pt, 2.0)
                                        - Math.pow(ry, 2.0) * Math.pow(x1Pt, 2.0)
                                    ) 
                                    /
                                    (   Math.pow(rx, 2.0) * Math.pow(y1Pt, 2.0)  
                                        + Math.pow(ry, 2.0) * Math.pow(x1Pt, 2.0)
                                    )
                                )
                            );
                // The root is NaN when rounding makes the radicand negative, or when start equals
                // end and the quotient is 0/0; 0 then puts the centre at the chord midpoint.
                if (Functions.isNaN(cc)) cc = 0.0;

                // Centre in the rotated frame; the next two statements rotate it back and shift it
                // by the midpoint.
                var cXPt = cc * rx * y1Pt / ry;
                var cYPt = cc * -ry * x1Pt / rx;

                var cx = (x1 + x2) / 2.0 
                                + Math.cos(rotation) * cXPt 
                                - Math.sin(rotation) * cYPt;

                var cy = (y1 + y2) / 2.0 
                                + Math.sin(rotation) * cXPt 
                                + Math.cos(rotation) * cYPt;
                
                // Start angle: the signed angle from the x axis to the start point, measured on
                // the unit circle of the radius-scaled, unrotated ellipse.
                var th1 = 
                            _angleBetween(
                                new System.Collections.Generic.List<double>(){ 1.0, 0.0 }, 
                                new System.Collections.Generic.List<double>(){ (x1Pt - cXPt) / rx, (y1Pt - cYPt) / ry }
                            );
                

                var uStart = 
                    new System.Collections.Generic.List<double>{ (x1Pt - cXPt) / rx, (y1Pt - cYPt) / ry };
                // In that frame the end point mirrors the start through the midpoint, hence -x1Pt
                // and -y1Pt.
                var uEnd = 
                    new System.Collections.Generic.List<double>{ (-x1Pt - cXPt) / rx, (-y1Pt - cYPt) / ry };

                var th2 = _angleBetween(uStart, uEnd);

                // Pins the sweep when the cosine lands at or beyond ±1, where acos would otherwise
                // return NaN for values past its range.
                if (_vectorAngle(uStart, uEnd) <= -1.0) th2 = Math.PI;
                if (_vectorAngle(uStart, uEnd) >= 1.0) th2 = 0.0;
                // Forces the sweep direction to match the flag: 0 means a negative sweep, 1 a
                // positive one, each kept within one full turn.
                if (sweepFlag == 0 && th2 > 0.0) th2 -= 2.0 * Math.PI;
                if (sweepFlag == 1 && th2 < 0.0) th2 += 2.0 * Math.PI;

                // Example: from (0,0) to (2,0), rx = ry = 1, rotation 0, largeArcFlag 0, sweepFlag
                // 1 gives x1Pt = -1, y1Pt = 0, lambda = 1, cc = 0, centre (1,0), th1 = π, uStart
                // (-1,0), uEnd (1,0), cosine -1 so th2 = π: start π, sweep π.
                var startAngle = th1;
                var sweepAngle = th2;

                // The anticlockwise marker is 1 exactly when sweepFlag is 0.
                var acw = (1 - sweepFlag);
                return new _CanvasArcPathCommand(
                            rx, ry, rotation, 
                            cx, cy, 
                            startAngle, sweepAngle, 
                            acw
                        );
            }
        }

        /** @ignore */
        public static ISvgArcPathCommand _toSvgArcPathCommand(IArcPathCommand command)
        {
            // SVG arcs are returned unchanged; anything else is read as a canvas arc. x1 and y1
            // hold the centre, and only the end point is computed, because an SVG arc begins at
            // the pen's current position.
            if (command is ISvgArcPathCommand)
            {
                return command as ISvgArcPathCommand;
            }
            else
            {
                var canvasArcCommand = command as ICanvasArcPathCommand;
                var x1 = canvasArcCommand.cx;
                var y1 = canvasArcCommand.cy;
                var rx = canvasArcCommand.rx;
                var ry = canvasArcCommand.ry;
                var rotation = canvasArcCommand.rotation;
                var startAngle = canvasArcCommand.startAngle;
                var sweepAngle = canvasArcCommand.sweepAngle;
                
                int largeArcFlag, sweepFlag;
                double x2, y2;
            
                // The flags are derived the same way as in the expression builder: large-arc when
                // the sweep magnitude exceeds π, and sweep flag 1 for zero or positive sweeps.
                largeArcFlag = Math.abs(sweepAngle)  > Math.PI ? 1 : 0;
                sweepFlag = (sweepAngle < 0) ==false ? 1 : 0;

                x2 = x1 + rx * Math.cos(startAngle + sweepAngle);
                y2 = y1 + ry * Math.sin(startAngle + sweepAngle);

                return new _SvgArcPathCommand(rx, ry, rotation, largeArcFlag, sweepFlag, x2, y2);
            }
        }

        private static double _angleBetween(System.Collections.Generic.List<double> a, System.Collections.Generic.List<double> b)
        {
            // Signed angle from a to b: the magnitude comes from acos of the cosine, in 0..π, and
            // is negated when the cross product a0·b1 − a1·b0 is negative; e.g. a = (1,0), b =
            // (0,-1) gives cross −1, cosine 0, result −π/2.
            return ((a.get(0) * b.get(1) < a.get(1) * b.get(0)) ? -1 : 1) * 
                    Math.acos(_vectorAngle(a, b));
        }

        private static double _vectorAngle(System.Collections.Generic.List<double> a, System.Collections.Generic.List<double> b)
        {
            // Cosine of the angle between a and b, as the dot product over the product of the
            // lengths; floating-point rounding can push it slightly past ±1.
            return (a.get(0) * b.get(0) + a.get(1) * b.get(1)) / (_vectorLength(a) * _vectorLength(b));
        }

        private static double _vectorLength(System.Collections.Generic.List<double> a)
        {
            // Euclidean length of the two-component vector.
            return Math.sqrt(Math.pow(a.get(0),2.0) + Math.pow(a.get(1),2.0));
        }
    }
}
