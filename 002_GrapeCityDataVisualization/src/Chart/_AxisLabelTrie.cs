/*
 * Builds a trie of axis labels in which each node keeps the whole key path from the root.
 * Inserting a tick walks the existing nodes for its keys, creates any that are missing, and gives
 * the last node a range one unit wide centered on the tick. Post-order traversal visits the
 * children before the root and passes each node's depth, while DFS starts from the root's
 * children.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisLabelTrie : IAxisLabelTrie
	{
		private readonly IAxisLabelTrieNode _root;

		public _AxisLabelTrie()
		{
			_root = new _AxisLabelTrieNode(new List<DataValueType>());
		}

		public void _insert(double tick, List<DataValueType> keys)
		{
			if(keys.Count == 0)
				return;
			var node = __set(keys, _root);
			if(node != null)
			{
				// The range is half a unit on each side of the tick, so tick 3 gives [2.5, 3.5].
				node._range._min = tick - 0.5;
				node._range._max = tick + 0.5;
			}
		}
		
		private _AxisLabelTrieNode __set(List<DataValueType> keys, IAxisLabelTrieNode trieNode)
		{
			foreach(var child in trieNode._getChildren())
			{
				// A child is matched only by its last key, because its earlier keys repeat the
				// parent's path.
				if(_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(keys.get(0), child._keys.get(child._keys.Count - 1)))
				{
					return __set(keys.slice(1), child);
				}
			}

			if(keys.Count > 0)
			{
				var key = trieNode._keys;
				// The new node's path is the parent's path plus this key, so parent [A] with key B
				// gives [A, B].
				var thisKeys = key.concat(keys.get(0));
				var thisNode = new _AxisLabelTrieNode(thisKeys);
				thisNode._setParent(trieNode);
				// Only the node for the final key is returned, and the caller sets the range on
				// that node.
				if(keys.Count == 1)
				{
					return thisNode;
				}
				return __set(keys.slice(1), thisNode);
			}
			return null;
		}

		public void _traversePostOrder(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback)
		{
			__traversePostOrder(_root, callback);
		}

		private void __traversePostOrder(IAxisLabelTrieNode trieNode, _TreeNodeTraverseCallback<IAxisLabelTrieNode> callback, int level = 0)
		{
			foreach(var child in trieNode._getChildren())
			{
				__traversePostOrder(child, callback, level + 1);
			}
			callback(trieNode, level);
		}

		public void _traverseDFS(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback)
		{
			_TreeNodeUtility._traverseDFS(_root._getChildren(), callback);
		}
	}
}
