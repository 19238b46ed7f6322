/*
 * Lays out a plot area model inside a given inner plot rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IInnerPlotAreaLayouting : IQueryInterface
    {
        void layouting(IRectangle innerPlotRectangle, IPlotAreaModel plotArea);
    }
}
