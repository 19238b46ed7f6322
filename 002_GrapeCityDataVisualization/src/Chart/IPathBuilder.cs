/*
 * Creates IPath objects in three ways: from an expression string, from a command list, or as
 * ready-made shapes. The shapes are a four-corner rectangle, an arc, and a donut segment given by
 * center, radii and angles.
 */
using System;
using System.Collections.Generic;
using static System.FormattableString;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathBuilder
    {
        IPath _buildPathFromExpression(string expression);
        /// <summary>
        /// commands defaults to null, so callers can request a path without passing any commands.
        /// </summary>
        IPath _buildPath(List<IPathCommand> commands = null);
        IPath _buildRectangle(IPoint leftTop, IPoint rightTop, IPoint rightBottom, IPoint leftBottom);
        IPath _buildArc(double cx, double cy, double radius, double startAngle, double sweepAngle);
        IPath _buildDonutSegment(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle);
    }
}
