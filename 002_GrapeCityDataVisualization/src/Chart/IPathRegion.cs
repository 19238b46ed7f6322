/*
 * Clipping region whose outline is given by a path.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathRegion : IClippingRegion
    {
        IPath path { get; }
    }
}
