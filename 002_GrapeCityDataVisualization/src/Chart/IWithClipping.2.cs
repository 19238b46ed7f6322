/*
 * Declares an object that reports its clipping region.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithClipping
    {
        IRegion _getClippingRegion();
    }
}
