/*
 * Wraps a path, with its fill rule, line cap and line join, as a graphics shape. Drawing hands the
 * path and these settings to the render as they are. Bounding box and hit testing both work on a
 * point sampling of the path, which is made on first use and then cached. Hit testing treats the
 * samples as a polygon first, then checks the distance to each sampled segment.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A path drawn with the given fill rule, line cap and line join. Hit testing and bounds use the
    /// path sampled into points.
    /// </summary>
    public class _PathGraphicsShape : _BaseGraphicsShape, IPathGraphicsShape
    {
        private readonly IPath _path;
        private readonly PathFillType _fillType;
        private readonly LineCap _lineCap;
        private readonly LineJoin _lineJoin;
        /// <summary>
        /// Filled lazily by _getSampledPoints; null until bounds or a hit test is first asked for,
        /// then reused by both.
        /// </summary>
        private IPolyline _sampledPoints;

        public _PathGraphicsShape(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _path = path;
            _fillType = fillType;
            _lineCap = lineCap;
            _lineJoin = lineJoin;
        }

        public IPath _getPath()
        {
            return _path;
        }

        public PathFillType _getFillType()
        {
            return _fillType;
        }

        public LineCap _getLineCap()
        {
            return _lineCap;
        }

        public LineJoin _getLineJoin()
        {
            return _lineJoin;
        }

        public override IRectangle _getBoundingBox()
        {
            var points = _getSampledPoints();
            return _boundsOf(points._xs, points._ys);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            render.drawPath(_path, _fillType, _lineCap, _lineJoin, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            var points = _getSampledPoints();
            // Only indices present in both coordinate lists are used, so the longer list is cut to
            // the length of the shorter one.
            var count = points._xs.Count < points._ys.Count ? points._xs.Count : points._ys.Count;
            var vertices = new List<IPoint>();
            for (var i = 0; i < count; i++)
            {
                vertices.Add(DrawingFactory.buildPoint(points._xs[i], points._ys[i]));
            }
            var point = DrawingFactory.buildPoint(x, y);
            // The inside test needs at least three vertices. Otherwise, or when the point lies
            // outside, the point still hits if it is within the hit-test padding of a segment
            // between consecutive samples. No segment joins the last sample back to the first.
            if (vertices.Count >= 3 && new _PolygonShape(vertices)._contains(point))
            {
                return true;
            }
            var padding = _hitTestPadding();
            for (var i = 1; i < vertices.Count; i++)
            {
                if (_ShapeUtil.DisPointToSegement(point, vertices[i - 1], vertices[i]) <= padding)
                {
                    return true;
                }
            }
            return false;
        }

        private IPolyline _getSampledPoints()
        {
            if (_sampledPoints == null)
            {
                // Every path command type gets weight 1, and 40 is passed along with the path to
                // _PathUtility._createPtsFromPath.
                var weights = new _Map<PathCommandType, double>();
                foreach (PathCommandType type in Enum.GetValues(typeof(PathCommandType)))
                {
                    weights._set(type, 1);
                }
                _sampledPoints = _PathUtility._createPtsFromPath(_path, 40, weights);
            }
            return _sampledPoints;
        }
    }
}
