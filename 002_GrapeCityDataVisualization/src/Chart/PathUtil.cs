/*
 * Decides whether a point falls inside a path's fill or on its stroke. Both tests first turn the
 * path's commands into subpaths of points through _flatten. _flatten tracks the current point and
 * the subpath start, samples cubic and quadratic curves at _curveSamples steps, and samples arcs
 * at _curveSamples + 1 angles. _contain sums a nonzero winding number over every subpath and
 * treats each one as closed. _containStroke asks _flatten to repeat the start point of closed
 * subpaths, then checks each consecutive pair of points against half the line width.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Hit tests against a path: each subpath is flattened to a polygon (curves and arcs are
    /// sampled), the fill test uses the nonzero winding rule, and the stroke test measures the
    /// distance to the drawn segments.
    /// </summary>
    public static class _PathUtil
    {
        /// <summary>
        /// Each cubic or quadratic curve adds this many points after its start (t = 1/16 … 1); each
        /// arc adds one more, because it also emits its start angle.
        /// </summary>
        private const int _curveSamples = 16;

        /// <summary>
        /// A null path or null command list counts as outside. Winding numbers of all subpaths are
        /// summed, so an inner subpath drawn the opposite way cancels the outer one and leaves a
        /// hole.
        /// </summary>
        public static bool _contain(IPath path, double x, double y)
        {
            if (path == null || path.commands == null)
            {
                return false;
            }
            int winding = 0;
            foreach (var subpath in _flatten(path))
            {
                var xs = subpath.Key;
                var ys = subpath.Value;
                int count = xs.Count;
                for (int i = 0; i < count; i++)
                {
                    // Every subpath is closed for filling, so the last point joins the first.
                    double x1 = xs[i], y1 = ys[i];
                    // The modulo wraps the last edge back to index 0; a one-point subpath gives a
                    // zero-length edge that never counts.
                    double x2 = xs[(i + 1) % count], y2 = ys[(i + 1) % count];
                    // The sign of this cross product tells which side of the edge the point lies
                    // on. Edges are counted half-open (y1 <= y < y2 upward, y2 <= y < y1
                    // downward), so a vertex on the ray counts once and horizontal edges never
                    // count. Example: for square (0,0),(10,0),(10,10),(0,10) and point (5,5), only
                    // edge (10,0)→(10,10) crosses upward, with cross = 50, so winding is 1 and the
                    // point is inside. For (15,5) that cross is -50 and winding stays 0.
                    double cross = (x2 - x1) * (y - y1) - (x - x1) * (y2 - y1);
                    if (y1 <= y)
                    {
                        if (y2 > y && cross > 0)
                        {
                            winding++;
                        }
                    }
                    else if (y2 <= y && cross < 0)
                    {
                        winding--;
                    }
                }
            }
            return winding != 0;
        }

        /// <summary>
        /// Unlike _contain, an unclosed subpath has no edge from its last point back to its first,
        /// which matches what is stroked. Returns true at the first segment within half the line
        /// width. A one-point subpath has no segment and never matches.
        /// </summary>
        public static bool _containStroke(IPath path, double lineWidth, double x, double y)
        {
            if (path == null || path.commands == null)
            {
                return false;
            }
            double half = lineWidth / 2;
            foreach (var subpath in _flatten(path, true))
            {
                var xs = subpath.Key;
                var ys = subpath.Value;
                for (int i = 0; i + 1 < xs.Count; i++)
                {
                    if (_GeometricUtility._pointToLine(xs[i], ys[i], xs[i + 1], ys[i + 1], x, y) <= half)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the points of each subpath. With closeExplicitly, a subpath ended by a close
        /// command repeats its first point, so that the closing edge is a drawn segment.
        /// </summary>
        private static List<KeyValuePair<List<double>, List<double>>> _flatten(IPath path, bool closeExplicitly = false)
        {
            var result = new List<KeyValuePair<List<double>, List<double>>>();
            List<double> xs = null;
            List<double> ys = null;
            // cx, cy hold the current point and sx, sy the start of the current subpath; both
            // start at the origin.
            double cx = 0, cy = 0, sx = 0, sy = 0;
            foreach (var command in path.commands)
            {
                if (command is IMoveToPathCommand)
                {
                    var moveTo = command as IMoveToPathCommand;
                    sx = cx = moveTo.x;
                    sy = cy = moveTo.y;
                    // The lists go into the result at once and are filled by later commands
                    // through these same references.
                    xs = new List<double> { cx };
                    ys = new List<double> { cy };
                    result.Add(new KeyValuePair<List<double>, List<double>>(xs, ys));
                    continue;
                }
                // A drawing command with no open subpath, at the very start or right after a
                // close, opens one at the current point. After a close, that point is the previous
                // subpath's start.
                if (xs == null)
                {
                    xs = new List<double> { cx };
                    ys = new List<double> { cy };
                    result.Add(new KeyValuePair<List<double>, List<double>>(xs, ys));
                }
                if (command is ILineToPathCommand)
                {
                    var lineTo = command as ILineToPathCommand;
                    cx = lineTo.x;
                    cy = lineTo.y;
                    xs.Add(cx);
                    ys.Add(cy);
                }
                else if (command is ICurveToPathCommand)
                {
                    var curveTo = command as ICurveToPathCommand;
                    var lx = new _CubicBezierCurveLerp(cx, curveTo.cpx1, curveTo.cpx2, curveTo.x);
                    var ly = new _CubicBezierCurveLerp(cy, curveTo.cpy1, curveTo.cpy2, curveTo.y);
                    // _addSamples skips t = 0 because the current point is already the last entry.
                    _addSamples(xs, ys, lx, ly);
                    cx = curveTo.x;
                    cy = curveTo.y;
                }
                else if (command is IQuadraticCurveToPathCommand)
                {
                    var quadTo = command as IQuadraticCurveToPathCommand;
                    var lx = new _QuadBezierCurveLerp(cx, quadTo.cpx, quadTo.x);
                    var ly = new _QuadBezierCurveLerp(cy, quadTo.cpy, quadTo.y);
                    _addSamples(xs, ys, lx, ly);
                    cx = quadTo.x;
                    cy = quadTo.y;
                }
                else if (command is IArcPathCommand)
                {
                    var arc = _PathCommandUtility._toCanvasArcPathCommand(command as IArcPathCommand, cx, cy);
                    // Unlike curves, the arc's start-angle point is added too, so the path joins
                    // the current point to where the arc begins. Example: startAngle 0 and
                    // sweepAngle π give 17 points spaced π/16 apart.
                    for (int i = 0; i <= _curveSamples; i++)
                    {
                        double angle = arc.startAngle + arc.sweepAngle * i / _curveSamples;
                        xs.Add(arc.cx + arc.rx * Math.cos(angle));
                        ys.Add(arc.cy + arc.ry * Math.sin(angle));
                    }
                    // The current point becomes the command's end point as _PathCommandUtility
                    // reports it, not the last sampled point.
                    cx = _PathCommandUtility._getCommandEndPointXCoordinate(command);
                    cy = _PathCommandUtility._getCommandEndPointYCoordinate(command);
                }
                else if (command is IClosePathCommand)
                {
                    if (closeExplicitly)
                    {
                        xs.Add(sx);
                        ys.Add(sy);
                    }
                    // Closing returns the current point to the subpath start and drops the lists,
                    // so the next command starts a new subpath.
                    cx = sx;
                    cy = sy;
                    xs = null;
                    ys = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Appends 16 points at t = 1/16, 2/16 … 1, evaluating x and y with separate
        /// one-dimensional lerps.
        /// </summary>
        private static void _addSamples(List<double> xs, List<double> ys, ICurveLerp lx, ICurveLerp ly)
        {
            for (int i = 1; i <= _curveSamples; i++)
            {
                double t = (double)i / _curveSamples;
                xs.Add(lx._lerp(t));
                ys.Add(ly._lerp(t));
            }
        }
    }
}
