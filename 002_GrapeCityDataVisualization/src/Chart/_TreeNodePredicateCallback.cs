/*
 * Declares a test on a tree node and its level that returns true or false.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate bool _TreeNodePredicateCallback<T>(T treeNode, int level) where T : class, ITreeNode<T>;
}
