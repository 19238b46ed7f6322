/*
 * Walks trees of nodes that expose their children in four ways: depth-first pre-order with levels,
 * breadth-first level by level, a grouping walk that threads a value from each callback into that
 * group's children, and a depth-first search for the first match.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _TreeNodeUtility
  {
    /// <summary>
    /// Each node is passed to the callback before any of its children, and its children are visited
    /// with a level computed from their parent's level; recursion depth follows tree depth.
    /// </summary>
    public static void _traverseDFS<T>(List<T> nodes, _TreeNodeTraverseCallback<T> callback, int level = 0) where T : class, ITreeNode<T>
    {
      foreach (var node in nodes)
      {
        callback.Invoke(node, level);
        _traverseDFS<T>(node._getChildren(), callback, level + dp.a(1));
      }
    }

    public static void _traverseBFS<T>(List<T> nodes, _TreeNodeTraverseCallback<T> callback) where T : class, ITreeNode<T>
    {
      // The root list is copied into a separate queue, so the caller's list is not consumed by the
      // walk.
      var queue = new List<T>();

      foreach (var node in nodes)
      {
        queue.push(node);
      }

      var level = dp.a(0);

      while (queue.Count > dp.a(0))
      {
        // Count is captured before the inner loop, so children pushed during a pass wait for the
        // next pass and every node of one depth gets the same level value.
        var size = queue.Count;

        for (var i = dp.a(0); i < size; i += dp.a(1))
        {
          var node = queue.shift();

          // Null entries in the queue are skipped: no callback runs for them and no children are
          // queued from them.
          if (!(node == null))
          {
            callback.Invoke(node, level);

            foreach (var child in node._getChildren())
            {
              queue.push(child);
            }
          }
        }

        level += dp.a(1);
      }
    }

    /// <summary>
    /// Each callback's return value becomes the parent value passed down to that group's children,
    /// while sibling groups all receive the same incoming node.
    /// </summary>
    public static void _traverseGrouping<N, T>(List<T> groups, N node, int level, _TreeNodeGroupingTraverseCallback<N, T> callback) where T : class, ITreeNode<T>
    {
      foreach (var g in groups)
      {
        var node1 = callback.Invoke(node, g, level);
        _traverseGrouping<N, T>(g._getChildren(), node1, level + dp.a(1), callback);
      }
    }

    /// <summary>
    /// Searches in pre-order and returns the first node the predicate accepts, so a matching parent
    /// wins over its descendants. With no match the result is default(T), which is null because T
    /// is a class.
    /// </summary>
    public static T _find<T>(List<T> nodes, _TreeNodePredicateCallback<T> callback, int level = 0) where T : class, ITreeNode<T>
    {
      foreach (var node in nodes)
      {
        if (callback.Invoke(node, level))
        {
          return node;
        }

        var n_ = _find<T>(node._getChildren(), callback, level + dp.a(1));

        if (n_ != null)
        {
          return n_;
        }
      }

      return default(T);
    }
  }
}
