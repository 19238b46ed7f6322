/*
 * Checks whether a directed graph over nodes 0 to count-1 has a cycle, using a depth-first search
 * that colors nodes 0 (unvisited), 1 (on the current path) and 2 (finished). Edges are added first
 * with _addEdge, then _buildVisitOrder runs the search and returns true only when no cycle is
 * found.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    class _SankeyChordTracer
    {
        private readonly int _count;
        private List<List<int>> _adjacent;
        /// <summary>
        /// Only ever set to false, so once a cycle is found, later calls also return false.
        /// </summary>
        private bool _acyclic;

        public _SankeyChordTracer(int count)
        {
            _count = count;
            _adjacent = new List<List<int>>();
            for (var i = 0; i < count; ++i)
            {
                _adjacent.push(new List<int>());
            }
            _acyclic = true;
        }

        public void _addEdge(int source, int target)
        {
            _adjacent.get(source).push(target);
        }

        public bool _buildVisitOrder()
        {
            var colors = new List<int>().initialize(_count);

            _fill(colors, 0);
            for (var i = 0; i < _count; ++i) 
            {
                if (colors.get(i) == 0)
                {
                  _colorizeConnectedComponent(i, colors);
                  if (!this._acyclic)
                  {
                    return this._acyclic;
                  }
                }
            }

          return this._acyclic;
        }

        private void _colorizeConnectedComponent(int node, List<int> colors) 
        {
            colors.set(node, 1);

            foreach (var other in this._adjacent.get(node)) 
            {
                if (colors.get(other) == 0)
                {
                     _colorizeConnectedComponent(other, colors);
                     if (!_acyclic)
                     {
                        return;
                     }
                }
                else if (colors.get(other) == 1)
                {
                    _acyclic = false;
                    return;
                }
            }

            colors.set(node, 2);
        }

        private void _fill(List<int> colors, int value)
        {
            for (var i = 0; i < colors.Count; ++i)
            {
                colors.set(i, value);
            }
        }
    }
}
