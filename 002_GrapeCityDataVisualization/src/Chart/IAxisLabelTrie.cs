/*
 * Declares a trie of axis labels. Ticks are inserted under a key path of DataValueType values, and
 * the nodes can be traversed post-order or depth-first.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelTrie
    {
        /// <summary>
        /// Stores one tick under the path formed by keys.
        /// </summary>
        void _insert(double tick, List<DataValueType> keys);

        void _traversePostOrder(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);

        void _traverseDFS(_TreeNodeTraverseCallback<IAxisLabelTrieNode> callback);
    }
}
