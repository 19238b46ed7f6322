/*
 * Turns nullable or possibly empty shape arguments into clipping regions. Each builder returns
 * null instead of a region when its input cannot describe one, so callers must treat a null result
 * as "no clipping region". A shared instance is exposed as a static field.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RegionBuilder : IRegionBuilder
    {
        public IClippingRegion buildRectangleRegion(double? left, double? top, double? width, double? height)
        {
            if (left != null && top != null && width != null && height != null)
            {
                // Zero width or height is accepted and gives a degenerate rectangle; a negative
                // width or height returns null.
                if (width >= 0 && height >= 0)
                {
                    return new _RectangleRegion(left.Value, top.Value, width.Value, height.Value);
                }
            }
            return null;
        }

        public IClippingRegion buildPathRegion(IPath path)
        {
            if (path != null)
            {
                return new _PathRegion(path);
            }
            return null;
        }

        public IClippingRegion buildEllipseRegion(double? cx, double? cy, double? rx, double? ry)
        {
            // The radii are not range-checked here, unlike the rectangle's width and height.
            if (cx != null && cy != null && rx != null && ry != null)
            {
                return new _EllipseRegion(cx.Value, cy.Value, rx.Value, ry.Value);
            }
            return null;
        }

        public IClippingRegion buildPolygonRegion(List<IPoint> points)
        {
            // A null or empty point list returns null.
            if (points != null && points.Count > 0)
            {
                return new _PolygonRegion(points);
            }
            return null;
        }

        public IClippingRegion buildIntersectionRegion(List<IClippingRegion> regions)
        {
            // At least two regions are needed: one region is not wrapped, and a list with one
            // region or none returns null.
            if (regions != null && regions.Count > 1)
            {
                return new _IntersectionRegion(regions);
            }
            return null;
        }

        public IClippingRegion buildUnionRegion(List<IClippingRegion> regions)
        {
            if (regions != null && regions.Count > 1)
            {
                return new _UnionRegion(regions);
            }
            return null;
        }

        public static readonly _RegionBuilder defaultRegionBuilder = new _RegionBuilder();
    }
}
