/*
 * Stores a polygon as its list of points, compares it with other polygon regions through the
 * shared point array comparer, and tests containment with the geometric point-in-polygon helper.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonRegion : IPolygonRegion
    {
        private readonly RegionType _type;
        private readonly List<IPoint> _points;

        public _PolygonRegion(List<IPoint> points)
        {
            this._type = RegionType.PolygonRegion;
            this._points = points;
        }

        // #region properties

        public RegionType type => this._type;

        public List<IPoint> points => this._points;

        // #endregion

        //#region equality

        public bool equalsWith(IRegion other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            if (other is IPolygonRegion otherRegion)
            {
                return _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(this.points, otherRegion.points);
            }

            return false;
        }

        //#endregion

        // #region contains

        public bool _contains(double x, double y)
        {
            // The helper takes separate x and y sequences, so the points are split into two
            // projections on every call rather than cached. The builder refuses an empty list, but
            // this constructor accepts one.
            var pointsX = this._points.map(a => a.x);
            var pointsY = this._points.map(a => a.y);
            return _GeometricUtility._pointInPolygon(pointsX, pointsY, x, y);
        }

        // #endregion
    }
}
