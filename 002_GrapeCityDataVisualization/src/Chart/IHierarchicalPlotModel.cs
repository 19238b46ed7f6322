/*
 * Plot model rooted at a single hierarchical point model.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotModel : IPlotModel, IViewModel, IModel, IQueryInterface
    {
        IHierarchicalPointModel root { get; }
    }
}
