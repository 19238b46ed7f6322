/*
 * A trie node that holds its full key path, a parent link, a child list, and a range that stays
 * (-1, -1) until an insert sets it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisLabelTrieNode : IAxisLabelTrieNode
	{
		private IAxisLabelTrieNode _parent;
		private readonly List<IAxisLabelTrieNode> _children;

		public List<DataValueType> _keys { get; private set; }

		public _DataDomain _range { get; private set; }

		public _AxisLabelTrieNode(List<DataValueType> keys)
		{
			_parent = null;
			_children = new List<IAxisLabelTrieNode>();
			_keys = keys;
			_range = new _DataDomain(-1, -1);
		}

		public IAxisLabelTrieNode _getParent()
		{
			return _parent;
		}

		public List<IAxisLabelTrieNode> _getChildren()
		{
			return _children;
		}

		public void _setParent(IAxisLabelTrieNode parent)
		{
			this._parent = parent;
			// This call is what links the node into its parent's child list, and it does not check
			// whether the node is already there.
			_parent._getChildren().push(this);
		}
	}
}
