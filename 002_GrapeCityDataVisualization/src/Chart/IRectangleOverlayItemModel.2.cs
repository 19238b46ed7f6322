/*
 * Overlay item model sized by width and height, with a nullable angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleOverlayItemModel :
        IOverlayItemModel,
        IViewModel, IQueryInterface
    {
        double width { get; }
        double height { get; }
        double? angle { get; }
    }
}
