/*
 * Turns optional shape parameters into IClippingRegion objects, returning null instead of a region
 * whenever the input is missing or unusable. Each build method checks its arguments and wraps them
 * in the matching region class. The intersection and union builders take lists of IClippingRegion,
 * such as results of the other methods, so shapes can be combined by nesting calls.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// 表示 particle 定义中用到的图形构造器
    ///@internal
    public class RegionBuilder : IRegionBuilder
    {
        /// <summary>
        /// One shared stateless instance; every method depends only on its arguments.
        /// </summary>
        public static readonly RegionBuilder defaultRegionBuilder = new RegionBuilder();

        /// 构造矩形
        public IClippingRegion buildRectangleRegion(double? left, double? top, double? width, double? height)
        {
            // All four values must be present; a single null, for example a missing height, makes
            // the result null.
            if (left != null && top != null && width != null && height != null)
            {
                // A zero width or height is accepted and gives a degenerate rectangle, while a
                // negative one, such as width -1, gives null.
                if (width >= 0 && height >= 0)
                {
                    return new _RectangleRegion(left.Value, top.Value, width.Value, height.Value);
                }
            }
            return null;
        }

        /// 构造 path 的图形
        public IClippingRegion buildPathRegion(IPath path)
        {
            if (path != null)
            {
                return new _PathRegion(path);
            }
            return null;
        }

        /// 构造椭圆
        public IClippingRegion buildEllipseRegion(double? cx, double? cy, double? rx, double? ry)
        {
            // Only nulls are rejected here; the radii are passed on as given.
            if (cx != null && cy != null && rx != null && ry != null)
            {
                return new _EllipseRegion(cx.Value, cy.Value, rx.Value, ry.Value);
            }
            return null;
        }

        /// 构造面
        public IClippingRegion buildPolygonRegion(List<IPoint> points)
        {
            // An empty list gives null, so a polygon region always holds at least one point.
            if (points != null && points.Count > 0)
            {
                return new _PolygonRegion(points);
            }
            return null;
        }

        /// 构造交叉的图形
        public IClippingRegion buildIntersectionRegion(List<IClippingRegion> regions)
        {
            // A combination needs two or more regions: a list with one region gives null rather
            // than that region.
            if (regions != null && regions.Count > 1)
            {
                return new _IntersectionRegion(regions);
            }
            return null;
        }

        /// 构造合并的图形
        public IClippingRegion buildUnionRegion(List<IClippingRegion> regions)
        {
            if (regions != null && regions.Count > 1)
            {
                return new _UnionRegion(regions);
            }
            return null;
        }
    }
}
