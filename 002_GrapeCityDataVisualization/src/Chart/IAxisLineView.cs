/*
 * Declares a line view used in rectangle layout that reports its axis line width.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLineView : IView, IQueryInterface, IRectangleLayoutView
    {
        double _getAxisLineWidth();
    }
}
