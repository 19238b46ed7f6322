/*
 * Turns a path expression string into a command list, or creates commands one kind at a time. The
 * kinds follow SVG path letters: move, line, horizontal and vertical line, cubic and quadratic
 * curves with their smooth forms, SVG arc, canvas arc and close. Relative forms take the current
 * pen position so they can be resolved against it. The current position defaults to 0 when a
 * caller leaves it out.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathCommandBuilder
    {
        List<IPathCommand> _buildPathCommands(string expression);

        IMoveToPathCommand _buildMoveToPathCommand(double x, double y, bool isRelative = false, double currentX = 0, double currentY = 0);

        ILineToPathCommand _buildLineToPathCommand(double x, double y, bool isRelative = false, double currentX = 0, double currentY = 0);

        /// <summary>
        /// Returns a general line command, so the y that stays unchanged must come from currentY;
        /// the vertical form mirrors this with currentX.
        /// </summary>
        ILineToPathCommand _buildHorizontalLineToPathCommand(double x, double currentY, bool isRelative = false, double currentX = 0);

        ILineToPathCommand _buildVerticalLineToPathCommand(double y, double currentX, bool isRelative = false, double currentY = 0);

        ICurveToPathCommand _buildCurveToPathCommand(double cx1, double cy1, double cx2, double cy2, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0);

        /// <summary>
        /// Smooth forms take lastCommand because in SVG path syntax their first control point is
        /// the previous curve's second control point reflected about the current point. For
        /// example, a previous control point (4,2) with current point (6,6) gives (8,10).
        /// </summary>
        ICurveToPathCommand _buildSmoothCurveToPathCommand(double cx2, double cy2, double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false);

        IQuadraticCurveToPathCommand _buildQuadraticCurveToPathCommand(double cx, double cy, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0);

        IQuadraticCurveToPathCommand _buildSmoothQuadraticCurveToPathCommand(double ex, double ey, IPathCommand lastCommand, double currentX, double currentY, bool isRelative = false);

        /// <summary>
        /// largeArc and sweep are ints, matching the 0/1 flags of the SVG arc command.
        /// </summary>
        ISvgArcPathCommand _buildSvgArcToPathCommand(double rx, double ry, double rotation, int largeArc, int sweep, double ex, double ey, bool isRelative = false, double currentX = 0, double currentY = 0);

        /// <summary>
        /// counterclockwise is an int flag, and unlike the other builders this form has no
        /// isRelative or current-position parameters.
        /// </summary>
        ICanvasArcPathCommand _buildCanvasArcToPathCommand(double rx, double ry, double rotation, double cx, double cy, double startAngle, double sweepAngle, int counterclockwise);

        IClosePathCommand _buildClosePathCommand();
    }
}
