/*
 * Declares an object holding a list of plot views that callers can modify.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPlotViews
    {
        System.Collections.Generic.List<IPlotView> _plotViews { get; }
    }
}
