/*
 * Factory for clipping regions: rectangle, path, ellipse and polygon shapes, and the intersection
 * or union of other regions. Rectangle and ellipse arguments are nullable, so any of them may be
 * passed without a value.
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
