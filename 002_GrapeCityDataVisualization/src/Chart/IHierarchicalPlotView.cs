/*
 * Plot view for hierarchical data: reaches its plot definition, data model, root point view, point
 * layout policy and string formatting. Its base list adds selection, hover and data point style
 * options and label traversal on top of the plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotView :
        IPlotView,
        IView,
        IQueryInterface,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IIdentityView,
        IViewWithHasSelection,
        IWithLabelViewTraversal,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        IWithHoverStyleOption
    {
        IHierarchicalPlotDefinition _getHierarchicalPlotDefinition();
        IHierarchicalPlotData _getHierarchicalPlotDataModel();
        IHierarchicalPointView _getRootPointView();
        IHierarchicalPointViewLayoutPolicy _getPointViewLayoutPolicy();
        IStringFormatting _stringFormatting();
    }
}
