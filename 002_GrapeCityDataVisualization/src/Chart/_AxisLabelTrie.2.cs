/*
 * Defines a tree node for axis labels that holds a key list and a data range, which starts as 0 to
 * 0, and links upward to one parent and downward to its children.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {

  public class _AxisLabelTrieNode : IAxisLabelTrieNode {
    IAxisLabelTrieNode _parent;
    readonly List<IAxisLabelTrieNode> _children;
    List<DataValueType> _keyList;
    _DataDomain _domain;
    public List<DataValueType> _keys {
      get {
        return _keyList;
      }
      private set {
        _keyList=value;
      }
    }

    public _DataDomain _range {
      get {
        return _domain;
      }
      private set {
        _domain=value;
      }
    }

    public _AxisLabelTrieNode(List<DataValueType> keys) {
      _parent=null;
      _children=new List<IAxisLabelTrieNode>(){};
      _keys=keys;
      _range=new _DataDomain(0, 0);
    }

    public IAxisLabelTrieNode _getParent() {
      return _parent;
    }

    public List<IAxisLabelTrieNode> _getChildren() {
      return _children;
    }

    /// <summary>
    /// Setting a parent also appends this node to that parent's child list, so setting the same
    /// parent twice lists the node twice, and a previous parent keeps it as a child.
    /// </summary>
    public void _setParent(IAxisLabelTrieNode parent) {
      _parent=parent;
      _parent._getChildren().push(this);
    }
  }
}
