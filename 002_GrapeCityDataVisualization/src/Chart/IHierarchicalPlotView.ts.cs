/*
 * Plot view for hierarchical data that combines data point, hover, selected and unselected style
 * options with label view traversal, and exposes its definition, data model, root point view,
 * point layout policy and string formatting.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotView : IPlotView, IWithDataPointStyleOption, IWithHoverStyleOption,
        IWithSelectedStyleOption, IWithUnselectedStyleOption, IWithLabelViewTraversal
    {
        IHierarchicalPlotDefinition _getHierarchicalPlotDefinition();
        IHierarchicalPlotData _getHierarchicalPlotDataModel();
        IHierarchicalPointView _getRootPointView();
        IHierarchicalPointViewLayoutPolicy _getPointViewLayoutPolicy();
        IStringFormatting _stringFormatting();
    }
}
