using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Checks the flows of a sankey plot: the nodes are numbered 0..count-1 and each flow is pushed as
    /// a pair (source, target). The data is valid when the flows form no cycle (a node cannot flow back
    /// into itself, directly or through other nodes). A pair with an index outside the nodes is ignored.
    /// </summary>
    internal class _DataContextCheckContext
    {
        private readonly int _count;
        private readonly List<List<int>> _targets;

        public _DataContextCheckContext(int count)
        {
            _count = count;
            _targets = new List<List<int>>();
            for (var i = 0; i < count; i++)
            {
                _targets.Add(new List<int>());
            }
        }

        public void _push(int source, int target)
        {
            if (source < 0 || source >= _count || target < 0 || target >= _count)
            {
                return;
            }
            _targets[source].Add(target);
        }

        /// <summary>
        /// True when no node can be reached again from itself by following the flows.
        /// </summary>
        public bool _isValid()
        {
            // 0: not visited, 1: on the current path, 2: done.
            var states = new int[_count];
            for (var start = 0; start < _count; start++)
            {
                if (states[start] != 0)
                {
                    continue;
                }
                var path = new Stack<KeyValuePair<int, int>>();
                path.Push(new KeyValuePair<int, int>(start, 0));
                states[start] = 1;
                while (path.Count > 0)
                {
                    var top = path.Pop();
                    var node = top.Key;
                    var next = top.Value;
                    if (next < _targets[node].Count)
                    {
                        path.Push(new KeyValuePair<int, int>(node, next + 1));
                        var target = _targets[node][next];
                        if (states[target] == 1)
                        {
                            return false;
                        }
                        if (states[target] == 0)
                        {
                            states[target] = 1;
                            path.Push(new KeyValuePair<int, int>(target, 0));
                        }
                    }
                    else
                    {
                        states[node] = 2;
                    }
                }
            }
            return true;
        }
    }
}
