/*
 * Generic walks over lists of tree nodes, each of which exposes its children. The depth-first and
 * grouping walks recurse with level plus one. The grouping walk passes the node each callback
 * returns down to that group's children. _find returns the first depth-first match, or null when
 * none is found.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
	public class _TreeNodeUtility {
		public static void _traverseDFS<T>(List<T> nodes,_TreeNodeTraverseCallback<T>
		callback,int level=0)where T:class,ITreeNode<T> {
			foreach (var node in nodes) {
				callback.Invoke(node,level);
				_traverseDFS<T>(node._getChildren(),callback,level+1);
			}
		}

		public static void _traverseBFS<T>(List<T> nodes,_TreeNodeTraverseCallback<T>
		callback)where T:class,ITreeNode<T> {
			var queue=new List<T>();
			foreach (var node in nodes) {
				queue.push(node);
			}
			var level=0;
			// The inner loop runs only over the nodes queued when this pass began, so each pass is
			// one level and children pushed meanwhile wait for the next pass.
			while (queue.Count>0) {for (int j = 0, jMax = queue.Count;j<jMax;j+=1) {
				var node=queue.shift();
				callback.Invoke(node,level);
				foreach (var child in node._getChildren()) {
					queue.push(child);
				}
			}
			++level;}
		}

		public static void _traverseGrouping<N,T>(List<T> groups,N node,int level,_TreeNodeGroupingTraverseCallback<N,T>
		callback)where T:class,ITreeNode<T> {
			foreach (var group in groups) {
				var itemNode=callback.Invoke(node,group,level);
				_traverseGrouping<N,T>(group._getChildren(),itemNode,level+1,callback);
			}
		}

		public static T _find<T>(List<T> nodes,_TreeNodePredicateCallback<T>
		callback,int level=0)where T:class,ITreeNode<T> {
			foreach (var node in nodes) {
				if (callback.Invoke(node,level)) {
					return node;
				}
				var target=_find<T>(node._getChildren(),callback,level+1);
				if (target!=null) {
					return target;
				}
			}
			return default(T);
		}
	}
}
