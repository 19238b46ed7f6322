/*
 * Turns chart shape descriptions into path objects: an SVG-style expression, a raw command list, a
 * four-corner rectangle, a circular arc, or a ring segment. Every geometric builder gathers move,
 * line, canvas-style arc and close commands from the shared default command builder, then passes
 * them to the shared default instance's _buildPath, which wraps them in a _Path. An expression
 * string is first checked by parsing it into commands, and only a successful, non-empty parse
 * becomes an _SvgPath. Arc and ring builders treat sweeps reaching _Utility._PI2 as a full turn
 * and leave those paths unclosed.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PathBuilder : IPathBuilder
    {

        /// <summary>
        /// Shared instance through which the other builders produce their final path.
        /// </summary>
        public static readonly IPathBuilder _defaultPathBuilder = new _PathBuilder();

        public IPath _buildPathFromExpression(string expression)
        {
            // Yields null rather than throwing when the string is null, fails to parse or parses
            // to no commands.
            return _isPathExpression(expression) ? new _SvgPath(expression) : null;
        }

        public IPath _buildPath(List<IPathCommand> commands = null)
        {
            return new _Path(commands);
        }

        /// <summary>
        /// Corners are joined in the order given, so argument order sets the winding, and the close
        /// command adds the edge from leftBottom back to leftTop.
        /// </summary>
        public IPath _buildRectangle(IPoint leftTop, IPoint rightTop, IPoint rightBottom, IPoint leftBottom)
        {
            var commands = new List<IPathCommand>();

            var commandsBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            commands.push(commandsBuilder._buildMoveToPathCommand(leftTop.x, leftTop.y));
            commands.push(commandsBuilder._buildLineToPathCommand(rightTop.x, rightTop.y));
            commands.push(commandsBuilder._buildLineToPathCommand(rightBottom.x, rightBottom.y));
            commands.push(commandsBuilder._buildLineToPathCommand(leftBottom.x, leftBottom.y));
            commands.push(commandsBuilder._buildClosePathCommand());

            return _defaultPathBuilder._buildPath(commands);
        }

        public IPath _buildArc(double cx, double cy, double radius, double startAngle, double sweepAngle)
        {
            bool doClose = false;

            // A sweep within the threshold of _Utility._PI2 counts as a full turn; for example, a
            // sweep slightly under _Utility._PI2 is reduced to exactly _Utility._PI2 minus the
            // threshold, so the arc's start and end points stay distinct.
            if (sweepAngle >= _Utility._PI2 || Math.abs(sweepAngle - _Utility._PI2) <= _Constants._PI_THRESHOLD_FOR_DOUBLE)
            {
                doClose = true;
                sweepAngle = _Utility._PI2 - _Constants._PI_THRESHOLD_FOR_DOUBLE;
            }

            var commands = new List<IPathCommand>();
            var commandsBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            var x = cx + radius * Math.cos(startAngle);
            var y = cy + radius * Math.sin(startAngle);
            var rx = radius;

            // A zero radius adds no commands, so the returned path is empty.
            if (rx != 0)
            {
                // A negative sweep sets the direction flag to 1; a sweep of -1.0 gives 1, while
                // 0.5 gives 0.
                var counterClockwise = sweepAngle < 0 ? 1 : 0;

                commands.push(commandsBuilder._buildMoveToPathCommand(x, y));
                commands.push(commandsBuilder._buildCanvasArcToPathCommand(rx, rx, 0, cx, cy, startAngle, sweepAngle, counterClockwise));

                // Partial arcs are closed, which adds a straight chord from the arc's end back to
                // the start point set by the move command.
                if (doClose == false)
                {
                    commands.push(commandsBuilder._buildClosePathCommand());
                }
            }

            return _defaultPathBuilder._buildPath(commands);
        }

        public IPath _buildDonutSegment(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            bool doClose = false;

            if (sweepAngle >= _Utility._PI2 || Math.abs(sweepAngle - _Utility._PI2) <= _Constants._PI_THRESHOLD_FOR_DOUBLE)
            {
                doClose = true;
                sweepAngle = _Utility._PI2 - _Constants._PI_THRESHOLD_FOR_DOUBLE;
            }

            // End angle shared by the outer arc's end and the inner arc's start; start 0 with
            // sweep 1.5 gives 1.5.
            var endAngle = startAngle + sweepAngle;

            var commandsBuilder = _PathCommandBuilder._defaultPathCommandBuilder;

            var commands = new List<IPathCommand>();

            var p0 = DrawingFactory.buildPoint(cx, cy);
            p0.x += radius*Math.cos(startAngle);
            p0.y += radius*Math.sin(startAngle);

            commands.push(commandsBuilder._buildMoveToPathCommand(p0.x, p0.y));

            var p1 = DrawingFactory.buildPoint(cx, cy);
            p1.x += radius*Math.cos(endAngle);
            p1.y += radius*Math.sin(endAngle);

            var rx = radius;

            if (rx != 0)
            {
                var counterClockwise = sweepAngle < 0 ? 1 : 0;
                commands.push(commandsBuilder._buildCanvasArcToPathCommand(rx, rx, 0, cx, cy, startAngle, sweepAngle, counterClockwise));
            }

            // When both radii are equal, the segment is just the outer arc, closed by a chord
            // unless it is a full turn.
            if (radius != innerRadius)//as donut
            {
                var p2 = DrawingFactory.buildPoint(cx, cy);
                p2.x += innerRadius*Math.cos(endAngle);
                p2.y += innerRadius*Math.sin(endAngle);

                // On a full turn, a move starts the inner circle as its own subpath, so no
                // connecting edge is drawn between the rings.
                if (doClose)
                {
                    commands.push(commandsBuilder._buildMoveToPathCommand(p2.x, p2.y));
                }
                else
                {
                    commands.push(commandsBuilder._buildLineToPathCommand(p2.x, p2.y));
                }

                var p3 = DrawingFactory.buildPoint(cx, cy);
                p3.x += innerRadius*Math.cos(startAngle);
                p3.y += innerRadius*Math.sin(startAngle);

                var innerRx = innerRadius;

                if (innerRx != 0)
                {
                    // The inner arc runs back from endAngle with the negated sweep, so its
                    // direction flag is the reverse of the outer one; a sweep of 1.0 gives flag 1
                    // here.
                    var counterClockwise = -sweepAngle < 0 ? 1 : 0;
                    commands.push(commandsBuilder._buildCanvasArcToPathCommand(innerRx, innerRx, 0, cx, cy, endAngle,
                        -sweepAngle, counterClockwise));
                }

                if (doClose == false)
                {
                    commands.push(commandsBuilder._buildClosePathCommand());
                }
            }
            else
            {
                if (doClose == false)
                {
                    commands.push(commandsBuilder._buildClosePathCommand());
                }
            }

            return _defaultPathBuilder._buildPath(commands);
        }

        /// <summary>
        /// Validity is decided by trying to parse the string, and any exception during parsing
        /// means the string is not a path.
        /// </summary>
        private bool _isPathExpression(string expression)
        {
            if (expression == null)
            {
                return false;
            }

            try
            {
                var commands = _PathCommandBuilder._defaultPathCommandBuilder._buildPathCommands(expression);

                // A parse that produces no commands is rejected just like one that fails.
                if ((commands == null) || (commands.Count == 0))
                {
                    return false;
                }
            }
            catch 
            {
                return false;
            }

            return true;
        }
    }
}
