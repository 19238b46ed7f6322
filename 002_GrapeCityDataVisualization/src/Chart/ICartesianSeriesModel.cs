/*
 * Cartesian series model with x and y axis models, a value definition and a detail.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianSeriesModel : ISeriesModel
    {
        IAxisModel axisX { get; }
        IAxisModel axisY { get; }

        string valueDefinition { get; }
        DataValueType detail { get; }
    }
}
