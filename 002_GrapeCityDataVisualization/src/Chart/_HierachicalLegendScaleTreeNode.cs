/*
 * Builds and searches a tree of legend nodes, with string path segments as keys. The constructor
 * links each new node into its parent's children and sets its level one deeper than the parent's,
 * with level 0 for the root. fit grows the tree along a path: it reuses children whose key matches
 * and creates the ones that are missing. findChildByPath follows a path only as far as existing
 * nodes reach.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _HierachicalLegendScaleTreeNode
    {
        /// <summary>
        /// Passing a parent is enough to attach the node. Constructing two nodes with the same
        /// parent adds two children, whatever their keys.
        /// </summary>
        public _HierachicalLegendScaleTreeNode(_HierachicalLegendScaleTreeNode parent)
        {
            points = new List<IHierarchicalPointView>();
            this.parent = parent;
            children = new List<_HierachicalLegendScaleTreeNode>();
            if (parent != null)
            {
                TypeScript.ArrayExtension.push(parent.children, this);
                level = parent.level + 1;
            }
            else
            {
                level = 0;
            }
        }
        /// <summary>
        /// This returns the deepest node that matched, never null. If only "A" exists, the path
        /// ["A","X"] returns node A, and an empty path returns this node.
        /// </summary>
        public _HierachicalLegendScaleTreeNode findChildByPath(List<string> path)
        {
            var current = this;
            for (int i = 0; i < path.Count; i++)
            {
                var node = current.GetChildByKeyOrNull(TypeScript.ArrayExtension.get(path, i));
                if (node == null)
                {
                    return current;
                }
                current = node;
            }
            return current;
        }
        #region private
        /// <summary>
        /// This is a linear search over the children. If several children share a key, the first
        /// one added is returned.
        /// </summary>
        _HierachicalLegendScaleTreeNode GetChildByKeyOrNull(string key)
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
        #endregion
        #region static
        /// <summary>
        /// Path segments whose index is at most end are placed, so end 1 with path [a,b,c] creates
        /// or reuses a and b only. A negative end adds nothing. Reassigning root moves down the
        /// tree without changing the caller's node.
        /// </summary>
        public static void fit(_HierachicalLegendScaleTreeNode root, List<string> path, double end)
        {
            for (int i = 0; i < path.Count; i++)
            {
                if (i > end)
                {
                    break;
                }
                var nodeKey = TypeScript.ArrayExtension.get(path, i);
                var currentNode = root.GetChildByKeyOrNull(nodeKey);
                if (currentNode == null)
                {
                    currentNode = new _HierachicalLegendScaleTreeNode(root);
                    currentNode.key = nodeKey;
                }
                root = currentNode;
            }
        }
        #endregion
    }
}
