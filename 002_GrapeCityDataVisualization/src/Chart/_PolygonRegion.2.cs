/*
 * Polygon region defined by a list of vertices. For hit testing the vertex list is split into
 * separate x and y sequences, which _GeometricUtility._pointInPolygon tests together with the
 * point's coordinates. Equality with another IPolygonRegion is decided by
 * _pointArrayEqualityComparer on the two vertex lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    ///多边形图形
    public class _PolygonRegion : IPolygonRegion
    {
        private readonly RegionType _type;
        /// <summary>
        /// The constructor stores the caller's list reference, and the points getter returns that
        /// same field, so changes made to the list through either path change this region.
        /// </summary>
        private readonly List<IPoint> _points;
        public _PolygonRegion(List<IPoint> points)
        {
            this._type = RegionType.polygon;
            this._points = points;
        }

        public RegionType type
        {
            get
            {
                return this._type;
            }
        }

        /// <summary>
        /// Both map calls walk _points in the same order, so index i of the x sequence and of the y
        /// sequence belong to the same vertex.
        /// </summary>
        public bool _contains(IPoint point)
        {
            return _GeometricUtility._pointInPolygon(
                ArrayExtension.map<double, IPoint>(this._points, a => a.x),
                ArrayExtension.map<double, IPoint>(this._points, a => a.y),
                point.x,
                point.y
            );
        }

        //多边形的边点
        public List<IPoint> points
        {
            get
            {
                return this._points;
            }
        }

        public bool equalsWith(IRegion other)
        {
            if (other == null)
            {
                return false;
            }
            else if (System.Object.ReferenceEquals(this, other))
            {
                return true;
            }
            else if (other is IPolygonRegion)
            {
                var polygon = other as IPolygonRegion;

                // Another polygon matches only when the comparer accepts the two vertex lists.
                return _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(this.points, polygon.points);
            }
            return false;
        }
    }
}
