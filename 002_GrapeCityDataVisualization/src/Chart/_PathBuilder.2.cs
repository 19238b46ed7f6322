/*
 * Builds chart path objects from an SVG-style expression, from a ready command list, or as
 * rectangles, arcs and donut segments. The shape methods fill a list with move, line, canvas-arc
 * and close commands from the shared default command builder, then pass it to the shared default
 * path builder. A sweep of 2π or within 1E-08 of it is treated as a full circle: it is clamped to
 * 2π − 1E-08, and the path's closing step changes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    using GrapeCity.DataVisualization.TypeScript;

    public class _PathBuilder : IPathBuilder
    {
        /// <summary>
        /// Shared instance that every shape method below uses to wrap its command list, instead of
        /// `this`.
        /// </summary>
        public static readonly IPathBuilder _defaultPathBuilder = new _PathBuilder();

        /// <summary>
        /// Returns null when the expression fails `_isValidExpression`; otherwise the raw text is
        /// wrapped in an `_SvgPath`.
        /// </summary>
        public IPath _buildPathFromExpression(string expression) {if (this._isValidExpression(expression)){return new _SvgPath(expression);}return null;}

        public IPath _buildPath(List<IPathCommand> commands = null) {return new _Path(commands);}

        /// <summary>
        /// Corners are visited in argument order (move to leftTop, lines through rightTop,
        /// rightBottom and leftBottom, then close), so that order sets the winding.
        /// </summary>
        public IPath _buildRectangle(IPoint leftTop, IPoint rightTop, IPoint rightBottom, IPoint leftBottom) {List<IPathCommand> commands = null;IPathCommandBuilder builder = _PathCommandBuilder._defaultPathCommandBuilder;commands = new List<IPathCommand>();commands.push(new[] { builder._buildMoveToPathCommand(leftTop.x, leftTop.y) });commands.push(new[] { builder._buildLineToPathCommand(rightTop.x, rightTop.y) });commands.push(new[] { builder._buildLineToPathCommand(rightBottom.x, rightBottom.y) });commands.push(new[] { builder._buildLineToPathCommand(leftBottom.x, leftBottom.y) });commands.push(new[] { builder._buildClosePathCommand() });return _defaultPathBuilder._buildPath(commands);}

        /// <summary>
        /// The arc flag is 1 only for a negative sweep. A radius of 0 adds no move or arc, yet a
        /// full circle still gets a close command.
        /// </summary>
        public IPath _buildArc(double cx, double cy, double radius, double startAngle, double sweepAngle) {var commands = new List<IPathCommand>();var counterclockwise = false;if ((sweepAngle >= (_Utility._PI2)) || (Math.abs(sweepAngle - (_Utility._PI2)) <= (1E-08))){counterclockwise = true;sweepAngle = (_Utility._PI2) - (1E-08);}IPathCommandBuilder pathCommandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;var x0 = cx + radius * Math.cos(startAngle);var y0 = cy + radius * Math.sin(startAngle);var isMajor = sweepAngle < 0;var R = radius;if (R != 0){commands.push(new[] { pathCommandBuilder._buildMoveToPathCommand(x0, y0) });commands.push(new[] { pathCommandBuilder._buildCanvasArcToPathCommand(R, R, 0, cx, cy, startAngle, sweepAngle, isMajor ? (1) : (0)) });}if ((counterclockwise)){commands.push(new[] { pathCommandBuilder._buildClosePathCommand() });}return _defaultPathBuilder._buildPath(commands);}

        /// <summary>
        /// Example: centre (0,0), radius 100, inner 50, start 0, sweep π/2 gives move (100,0),
        /// outer arc, line to (0,50), inner arc back with sweep −π/2, close. A full ring moves to
        /// the inner circle instead of drawing a line, and is left unclosed.
        /// </summary>
        public IPath _buildDonutSegment(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle) {var counterclockwise = false;if ((sweepAngle >= (_Utility._PI2)) || (Math.abs(sweepAngle - (_Utility._PI2)) <= (1E-08))){counterclockwise = true;sweepAngle = (_Utility._PI2) - (1E-08);}var endAngle = startAngle + sweepAngle;var commands = null as List<IPathCommand>;IPoint point = null;{point = DrawingFactory.buildPoint(cx, cy);point.x += radius * Math.cos(startAngle);point.y += radius * Math.sin(startAngle);}{var builder = _PathCommandBuilder._defaultPathCommandBuilder;{commands = new List<IPathCommand>();commands.push(new[] { builder._buildMoveToPathCommand(point.x, point.y) });}{var R = radius;if (R != 0){var isMajor = sweepAngle >= 0 ? (0) : (1);commands.push(new[] { builder._buildCanvasArcToPathCommand(R, R, 0, cx, cy, startAngle, sweepAngle, isMajor) });}}if (radius != innerRadius){{point = DrawingFactory.buildPoint(cx, cy);point.x += innerRadius * Math.cos(endAngle);point.y += innerRadius * Math.sin(endAngle);}if ((!counterclockwise)){commands.push(new[] { builder._buildLineToPathCommand(point.x, point.y) });}else{commands.push(new[] { builder._buildMoveToPathCommand(point.x, point.y) });}{var R = innerRadius;if (R != 0){var isMajor = -sweepAngle < (0) ? (1) : (0);commands.push(new[] { builder._buildCanvasArcToPathCommand(R, R, 0, cx, cy, endAngle, -sweepAngle, isMajor) });}}if ((!counterclockwise)){commands.push(new[] { builder._buildClosePathCommand() });}}else{if ((counterclockwise)){commands.push(new[] { builder._buildClosePathCommand() });}}}return _defaultPathBuilder._buildPath(commands);}

        /// <summary>
        /// Valid only if the text is non-null, parses without throwing, and yields at least one
        /// command.
        /// </summary>
        bool _isValidExpression(string expression) {if (expression == null){return false;}try{var commands = _PathCommandBuilder._defaultPathCommandBuilder._buildPathCommands(expression);if ((commands == null) || (commands.Count == 0)){return false;}}catch {return false;}return true;}}
}
