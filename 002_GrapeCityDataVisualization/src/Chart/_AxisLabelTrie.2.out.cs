// Copies kept out of the build, moved unchanged from _AxisLabelTrie.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _AxisLabelTrie : IAxisLabelTrie {
    /// <summary>
    /// Holds an empty key list. Each node's keys are the full path from the root, and its last key
    /// is its own label.
    /// </summary>
    readonly IAxisLabelTrieNode _root;
    public _AxisLabelTrie() {
      _root=new _AxisLabelTrieNode(new List<DataValueType>(){});
    }

    public void _insert(double tick, List<DataValueType> keys) {
      // An empty key path leaves the trie untouched.
      if(keys.Count == 0) {
        return;
      }
      var node = _findLeaf(keys, _root);
      if(node != null) {
        // The leaf gets a one-unit band around its tick. For example, tick 3 gives the range 2.5
        // to 3.5.
        node._range._min=tick - 0.5;
        node._range._max=tick + 0.5;
      }
    }

    /// <summary>
    /// Follows the first remaining key into the child whose last key equals it and recurses with
    /// the rest. When no child matches, it builds a node and continues into that new node. Only the
    /// node built for the final key is attached with _setParent.
    /// </summary>
    _AxisLabelTrieNode _findLeaf(List<DataValueType> keys, IAxisLabelTrieNode node) {
      foreach(var child in node._getChildren()) {
        if(_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(keys.get(0), child._keys.get(child._keys.Count - 1))) {
          return _findLeaf(keys.slice(1), child);
        }
      }
      if(keys.Count > 0) {
        // The new node's keys are the parent's keys plus one. For example, parent ["A"] and key
        // "B" give ["A","B"].
        var index = node._keys.concat(new DataValueType[]{keys.get(0)});
        var newNode = new _AxisLabelTrieNode(index);
        if(keys.Count == 1) {
          newNode._setParent(node);
          return newNode;
        }
        else {
          return _findLeaf(keys.slice(1), newNode);
        }
      }
      return null;
    }

    public void _traversePostOrder(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback) {
      _traverseNodes(_root, callback);
    }

    /// <summary>
    /// Children are visited before their parent. Depth starts at 0 for the root.
    /// </summary>
    void _traverseNodes(IAxisLabelTrieNode node, _TreeNodeTraverseCallback<IAxisLabelTrieNode> callback, int level=0) {
      foreach(var child in node._getChildren()) {
        _traverseNodes(child, callback, level + 1);
      }
      callback(node, level);
    }

    public void _traverseDFS(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback) {
      // The walk starts from the root's children, not from the root.
      _TreeNodeUtility._traverseDFS(_root._getChildren(), callback);
    }
  }
}
