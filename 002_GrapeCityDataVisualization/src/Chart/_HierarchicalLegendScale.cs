/*
 * Declares the data each legend tree node carries: its parent link, its children, key, depth
 * level, color, label and attached point views. It also adds a recursive walk over point view
 * subtrees to the itemized hierarchical legend item model.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _HierachicalLegendScaleTreeNode
    {
        #region public
        /// <summary>
        /// parent and children can be set only inside the class. The constructor fills them and
        /// keeps them consistent with each other.
        /// </summary>
        public _HierachicalLegendScaleTreeNode parent { get; private set; }
        public List<_HierachicalLegendScaleTreeNode> children { get; private set; }
        public string key { get; set; }
        public double level { get; set; }
        public IColor color { get; set; }
        public string label { get; set; }
        public List<IHierarchicalPointView> points { get; set; }
        #endregion
    }
    public partial class _ItemizedHierarchicalPointLegendItemDataModel
    {
        #region private
        /// <summary>
        /// This walk is depth-first pre-order: a point is passed to callback before any of its
        /// children. The same context object goes to every call, and the recursion goes as deep as
        /// the hierarchy.
        /// </summary>
        void _traverseTreeNode<C>(IHierarchicalPointView point, ITraverseCallbackWithContext<IHierarchicalPointView, C> callback, C context)
        {
            callback(point, context);
            foreach (var child in point._children)
            {
                _traverseTreeNode(child, callback, context);
            }
        }
        #endregion
    }
}
