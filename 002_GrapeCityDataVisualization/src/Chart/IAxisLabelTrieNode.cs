/*
 * Declares a trie node carrying its key list and a _DataDomain range, with a settable parent.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelTrieNode : ITreeNode<IAxisLabelTrieNode>
    {
        List<DataValueType> _keys { get; }

        _DataDomain _range { get; }

        void _setParent(IAxisLabelTrieNode parent);

    }
}
