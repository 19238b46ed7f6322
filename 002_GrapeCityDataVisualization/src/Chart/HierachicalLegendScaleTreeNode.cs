/*
 * Builds and queries a keyed tree of legend nodes, each recording its depth, colour, label and
 * related point views. A node attaches itself to its parent when constructed. fit grows a branch
 * along a key path, and findChildByPath walks an existing branch for as long as the keys match.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class HierachicalLegendScaleTreeNode
    {
        private HierachicalLegendScaleTreeNode _parent;

        public HierachicalLegendScaleTreeNode parent
        {
            get => _parent;
            private set { _parent = value; }
        }
        private List<HierachicalLegendScaleTreeNode> _children;

        public List<HierachicalLegendScaleTreeNode> children
        {
            get => _children;
            private set { _children = value; }
        }
        private string _key;

        public string key
        {
            get => _key;
            set { _key = value; }
        }
        private double _level;

        public double level
        {
            get => _level;
            set { _level = value; }
        }
        private IColor _color;

        public IColor color
        {
            get => _color;
            set { _color = value; }
        }
        private string _label;

        public string label
        {
            get => _label;
            set { _label = value; }
        }
        private List<IHierarchicalPointView> _points;

        public List<IHierarchicalPointView> points
        {
            get => _points;
            set { _points = value; }
        }
        /// <summary>
        /// Creating a node with a parent is enough to attach it, because the constructor appends it
        /// to the parent's children list. A null parent makes a root at level 0, and each level
        /// below adds one.
        /// </summary>
        public HierachicalLegendScaleTreeNode(HierachicalLegendScaleTreeNode parent)
        {
            this.parent = parent;
            children = new List<HierachicalLegendScaleTreeNode>();
            points = new List<IHierarchicalPointView>();
            if (parent != null)
            {
                this.parent.children.push(this);
                this.level = parent.level + 1;
            }
            else
            {
                this.level = 0;
            }
        }
        /// <summary>
        /// Follows the path keys from this node and stops at the first key that has no matching
        /// child, returning the deepest node reached rather than null. An empty path returns this
        /// node; with only A→B present, path [A, B, C] returns B.
        /// </summary>
        public HierachicalLegendScaleTreeNode findChildByPath(List<string> path)
        {
            var node = this;
            var cnt = path.Count;
            for (var i = 0; i < cnt; i++)
            {
                var child = node._getChildByKey(path[i]);
                if (child == null)
                {
                    return node;
                }
                node = child;
            }
            return node;
        }
        /// <summary>
        /// Searches the children in order, so if several children share a key, the one added first
        /// wins.
        /// </summary>
        HierachicalLegendScaleTreeNode _getChildByKey(string key)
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
        /// Ensures nodes exist for path[0] through path[end], reusing children with matching keys
        /// so a repeated call for the same path adds nothing. With path [A, B, C] and end 1 it
        /// finds or creates A and A→B but not C; a negative end adds nothing.
        /// </summary>
        public static void fit(HierachicalLegendScaleTreeNode root, List<string> path, double end)
        {
            var cnt = path.Count;
            for (var i = 0; i < cnt; i++)
            {
                if (i > end)
                {
                    break;
                }
                var key = path[i];
                var child = root._getChildByKey(key);
                if (child == null)
                {
                    // The constructor already appends the child to root's children, so no explicit
                    // add is needed here.
                    child = new HierachicalLegendScaleTreeNode(root);
                    child.key = path[i];
                }
                root = child;
            }
        }
    }
}
