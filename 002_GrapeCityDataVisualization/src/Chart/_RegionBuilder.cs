/*
 * Creates clipping regions from possibly missing inputs, returning null instead of a region
 * whenever a required value is absent or fails a size rule. Callers must therefore handle null
 * from every method.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RegionBuilder : IRegionBuilder
    {
        /// <summary>
        /// Holds no state, so this one shared instance can serve all callers.
        /// </summary>
        public static readonly _RegionBuilder defaultRegionBuilder = new _RegionBuilder();

        public IClippingRegion? buildRectangleRegion(double? left, double? top, double? width, double? height)
        {
            // Width and height may be zero but not negative. For example, (0, 0, -1, 5) gives
            // null, while (0, 0, 0, 5) gives a zero-width rectangle.
            if (left != null && top != null && width != null && height != null && width >= 0 && height >= 0)
            {
                return new _RectangleRegion(left.Value, top.Value, width.Value, height.Value);
            }

            return null;
        }

        public IClippingRegion? buildPathRegion(IPath path)
        {
            if (path != null)
            {
                return new _PathRegion(path);
            }

            return null;
        }

        public IClippingRegion? buildEllipseRegion(double? cx, double? cy, double? rx, double? ry)
        {
            // Unlike the rectangle, the radii are not range checked, so negative values pass
            // through.
            if (cx != null && cy != null && rx != null && ry != null)
            {
                return new _EllipseRegion(cx.Value, cy.Value, rx.Value, ry.Value);
            }

            return null;
        }

        public IClippingRegion? buildPolygonRegion(List<IPoint> points)
        {
            if (points != null && points.Count > 0)
            {
                return new _PolygonRegion(points);
            }

            return null;
        }

        public IClippingRegion? buildIntersectionRegion(List<IClippingRegion> regions)
        {
            // At least two regions are required, so a single region is not wrapped and yields null
            // rather than being returned itself.
            if (regions != null && regions.Count > 1)
            {
                return new _IntersectionRegion(regions);
            }

            return null;
        }

        public IClippingRegion? buildUnionRegion(List<IClippingRegion> regions)
        {
            if (regions != null && regions.Count > 1)
            {
                return new _UnionRegion(regions);
            }

            return null;
        }
    }
}
