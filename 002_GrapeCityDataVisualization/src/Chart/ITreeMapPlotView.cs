/*
 * Hierarchical plot view for tree maps that gives access to its definition, the root point view,
 * and the point space and point visibility policies.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapPlotView : IHierarchicalPlotView
    {
        ITreeMapPlotDefinition _getTreeMapPlotDefinition();

        ITreeMapPointView _getRootTreeMapPointView();

        IPointSpacePolicy _getPointSpacePolicy();
        IPointVisibilityPolicy _getPointVisibilityPolicy();
    }
}
