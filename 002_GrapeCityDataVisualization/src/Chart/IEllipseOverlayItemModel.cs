/*
 * Ellipse overlay item model with width, height and a nullable angle.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEllipseOverlayItemModel : IOverlayItemModel, IViewModel, IModel, IQueryInterface
    {
        double width { get; }
        double height { get; }
        double? angle { get; }
    }
}
