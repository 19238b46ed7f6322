/*
 * Plot model whose points form a tree reached through the root point model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotModel : IPlotModel
    {
        IHierarchicalPointModel root { get; }
    }
}
