/*
 * Error bar item model with settable, nullable positive and negative values and a fixed
 * orientation.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarOverlayItemModel : IOverlayItemModel, IViewModel, IModel, IQueryInterface
    {
        double? positive { get; set; }
        double? negative { get; set; }
        ErrorBarOrientation orientation { get; }
    }
}
