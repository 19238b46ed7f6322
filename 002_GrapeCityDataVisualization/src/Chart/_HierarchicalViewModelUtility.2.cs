/*
 * Casts a view model to a hierarchical point model only when it answers the hierarchical point
 * model interface name, and otherwise returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalViewModelUtility
    {
        public static IHierarchicalPointModel _toHierarchicalPointModel(IViewModel model)
        {
            if (model.queryInterface(_HierarchicalPlotUtility.hierarchicalPointModel) == null)
            {
                return null;
            }
            return model as IHierarchicalPointModel;
        }
    }
}
