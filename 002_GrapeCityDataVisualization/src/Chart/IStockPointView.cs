/*
 * Stock point view with nullable high, low, open and close numbers, an alternate flag and access
 * to its stock data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface IStockPointView : ICartesianPointView, IRectangleView, ITemplateProxy, IWithSwapAxes
    {
        IStockValuePointData _getStockValuePointDataModel();

        bool _isAlternate();

        double? high { get; }
        double? low { get; }
        double? open { get; }
        double? close { get; }
    }
}
