/*
 * Stock plot exposing the width percentage used for its stock shapes.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStockPlotView : ICartesianPlotView
    {
        double _getStockShapeWidthPercentage();
    }
}
