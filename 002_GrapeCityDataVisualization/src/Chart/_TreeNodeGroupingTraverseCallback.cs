/*
 * Declares one grouping traversal step that turns a parent N, a tree node and its level into a new
 * N.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate N _TreeNodeGroupingTraverseCallback<N, T>(N parent, T treeNode, int level) where T : class, ITreeNode<T>;
}
