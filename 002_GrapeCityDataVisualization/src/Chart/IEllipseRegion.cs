/*
 * Elliptical clipping region with center cx, cy and radii rx, ry, comparable and supporting a
 * contains test.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEllipseRegion : IClippingRegion, IRegion, IEquatable<IRegion>, IWithContains
    {
        double cx { get; }
        double cy { get; }
        double rx { get; }
        double ry { get; }
    }
}
