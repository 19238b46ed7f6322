/*
 * Keeps a tree of legend nodes keyed by string. Each node knows its parent, its children and its
 * depth, and can hold a color, a label and point views. Paths of keys are matched from a node
 * downwards, either to find the deepest existing node or to add the nodes that are missing.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierachicalLegendScaleTreeNode
    {
        public _HierachicalLegendScaleTreeNode parent { get; private set; }
        public List<_HierachicalLegendScaleTreeNode> children { get; private set; }
        public string key { get; set; }
        public double level { get; set; }
        public IColor color { get; set; }
        public string label { get; set; }
        public List<IHierarchicalPointView> points { get; set; }

        /// <summary>
        /// Attaching happens here, so creating a node with a parent always adds it to that parent's
        /// children; a root starts at level 0 and each child is one level deeper.
        /// </summary>
        public _HierachicalLegendScaleTreeNode(_HierachicalLegendScaleTreeNode parent)
        {
            points = new List<IHierarchicalPointView>();
            this.parent = parent;
            children = new List<_HierachicalLegendScaleTreeNode>();
            if (parent != null)
            {
                this.parent.children.push(this);
                level = parent.level + 1;
            }
            else
            {
                level = 0;
            }
        }

        /// <summary>
        /// Stops at the first key with no match and returns the node reached so far. For the path
        /// ["a","b","c"] where only a→b exists, the b node comes back; an empty path returns this
        /// node.
        /// </summary>
        public _HierachicalLegendScaleTreeNode findChildByPath(List<string> path)
        {
            var node = this;
            for (int i = 0; i < path.Count; i++)
            {
                var n = node._findChild(path.get(i));
                if (n == null)
                {
                    return node;
                }
                node = n;
            }
            return node;
        }

        private _HierachicalLegendScaleTreeNode _findChild(string key)
        {
            foreach (var child in children)
            {
                if (key == child.key)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the missing nodes along the path, but only for path positions up to end
        /// inclusive: with end 1 and a three-key path, at most the first two levels are made. New
        /// nodes get only their key.
        /// </summary>
        public static void fit(_HierachicalLegendScaleTreeNode root, List<string> path, double end)
        {
            for (int level = 0; level < path.Count; level++)
            {
                if (level > end)
                {
                    break;
                }
                var child = root._findChild(path.get(level));
                if (child == null)
                {
                    child = new _HierachicalLegendScaleTreeNode(root);
                    child.key = path.get(level);
                }
                root = child;
            }
        }
    }
}
