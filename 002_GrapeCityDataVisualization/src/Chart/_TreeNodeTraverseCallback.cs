/*
 * Declares a per-node visit action that receives the node and its level.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void _TreeNodeTraverseCallback<T>(T treeNode, int level) where T : class, ITreeNode<T>;
}
