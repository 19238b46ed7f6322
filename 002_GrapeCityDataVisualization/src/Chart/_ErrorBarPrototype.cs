/*
 * Base for error bar shapes, where a subclass supplies line segments in local coordinates. The
 * box, drawing and both hit tests each call _segments again and walk its result. The junction with
 * the point is always the local origin, mapped through the given matrix. The two refresh methods
 * do nothing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Common part of the error bar shapes: each is a set of line segments in its own coordinates,
    /// joined to the point at the local origin.
    /// </summary>
    public abstract class _ErrorBarPrototype : IShapePrototype
    {
        /// <summary>
        /// Cap length in local units, available to subclasses; it is not used here.
        /// </summary>
        protected const double _capLength = 8.0;

        /// <summary>
        /// A point within this distance of any segment counts as hitting the stroke.
        /// </summary>
        private const double _hitPadding = 3.0;

        protected readonly bool _endCap;

        protected _ErrorBarPrototype(bool endCap)
        {
            this._endCap = endCap;
        }

        /// <summary>
        /// Segments as x1, y1, x2, y2.
        /// </summary>
        protected abstract List<double[]> _segments();

        public IRectangle _box()
        {
            // The box starts at zero, so the origin always lies inside it. For example, the single
            // segment (0,2)-(0,10) gives top 0 and height 10, not top 2.
            double left = 0, top = 0, right = 0, bottom = 0;
            foreach (var s in this._segments())
            {
                left = Math.min(left, Math.min(s[0], s[2]));
                right = Math.max(right, Math.max(s[0], s[2]));
                top = Math.min(top, Math.min(s[1], s[3]));
                bottom = Math.max(bottom, Math.max(s[1], s[3]));
            }
            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        public IPoint _junction(IMatrix matrix, _PointAttachInfo info)
        {
            return _MatrixUtility._transformPoint(matrix, DrawingFactory.buildPoint(0, 0));
        }

        public void _refresh(IRender render)
        {
        }

        public void _renderRefresh(IRender render)
        {
        }

        public void _draw(IRender render)
        {
            foreach (var s in this._segments())
            {
                render.drawLine(s[0], s[1], s[2], s[3]);
            }
        }

        public bool _containStroke(IPoint p)
        {
            foreach (var s in this._segments())
            {
                if (_distanceToSegment(p, s) <= _hitPadding)
                {
                    return true;
                }
            }
            return false;
        }

        public bool _contain(IPoint p)
        {
            return this._containStroke(p);
        }

        /// <summary>
        /// Projects p onto the segment and clamps t to [0,1], so a projection past either end
        /// measures to that endpoint; a zero-length segment measures to its start. For example,
        /// segment (0,0)-(10,0) and p (15,4) clamp t to 1, giving sqrt(25 + 16), about 6.4.
        /// </summary>
        private static double _distanceToSegment(IPoint p, double[] s)
        {
            double dx = s[2] - s[0], dy = s[3] - s[1];
            double lengthSquare = dx * dx + dy * dy;
            double t = lengthSquare == 0 ? 0 : Math.max(0, Math.min(1, ((p.x - s[0]) * dx + (p.y - s[1]) * dy) / lengthSquare));
            double x = s[0] + t * dx - p.x, y = s[1] + t * dy - p.y;
            return Math.sqrt(x * x + y * y);
        }
    }
}
