/*
 * Builds clipping regions from rectangles, paths, ellipses and polygons, and combines lists of
 * existing regions by intersection or union. Rectangle and ellipse parameters are nullable, so
 * callers may pass null for any of them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRegionBuilder
    {
        IClippingRegion buildRectangleRegion(double? left, double? top, double? width, double? height);

        IClippingRegion buildPathRegion(IPath path);

        IClippingRegion buildEllipseRegion(double? cx, double? cy, double? rx, double? ry);

        IClippingRegion buildPolygonRegion(List<IPoint> points);

        IClippingRegion buildIntersectionRegion(List<IClippingRegion> regions);

        IClippingRegion buildUnionRegion(List<IClippingRegion> regions);
    }
}
