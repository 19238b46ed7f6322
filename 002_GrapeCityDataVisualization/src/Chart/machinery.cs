/*
 * Provides a directed-graph cycle check and a column container for Sankey nodes. _Dfs stores edges
 * between integer vertices as adjacency lists. It answers acyclicity by depth-first search over
 * three vertex states. _SankeyXyNodeColumn collects node views and sums their weights.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _Dfs
    {
        private readonly int n;
        private List<List<int>> graph;
        private bool flag;


        public _Dfs(int num)
        {
            this.n = num;
            this.graph = new List<List<int>>();

            //初始化
            for (int i = 0; i < num; i++)
            {
                graph.push(new List<int>());
            }

            //标记
            this.flag = true;
        }

        public void Connect(int from, int to)
        {
            // Both ends must lie between 0 and n-1; duplicate edges are kept and are simply
            // searched twice.
            this.graph[from].push(to);
        }

        public bool IsAcyclic()
        {
            // Each vertex has a state: 0 unvisited, 1 on the current search path, 2 finished.
            var v = new List<int>().initialize(n);

            SetArrayValue(v, 0);
            // A search starts from every unvisited vertex, so disconnected parts are checked too;
            // the loop stops once a cycle has cleared the flag.
            for (var i = 0; flag && i < n; i++)
            {
                if (v[i] == 0)
                    Search(i, v);
            }
            return this.flag;
        }

        private void Search(int from, List<int> childlist)
        {
            Visit(from, childlist);

            foreach (var to in graph[from])
            {
                if (childlist[to] == 0)
                {
                    Search(to, childlist);
                    // A cleared flag unwinds every pending frame; recursion depth can reach n on a
                    // long chain.
                    if (!flag)
                        return;
                }
                else if (childlist[to] == 1)
                {
                    // Meeting a vertex still on the path means a cycle: with edges 0 to 1, 1 to 2
                    // and 2 to 0, the search from 0 reaches 0 again in state 1. A finished vertex,
                    // as 2 with edges 0 to 1, 0 to 2 and 1 to 2, is no cycle.
                    flag = false;
                    return;
                }
            }
            Visited(from, childlist);
        }

        private void Visit(int from, List<int> childlist)
        {
            childlist[from] = 1;
        }
        private void Visited(int from, List<int> childlist)
        {
            childlist[from] = 2;
        }
        private void SetArrayValue(List<int> childlist, int v)
        {
            for (var i = 0; i < childlist.Count; i++)
            {
                childlist[i] = v;
            }
        }
    }


    internal class _SankeyXyNodeColumn
    {
        public List<ISankeyXyNodeView> _placeNodeViews { get; private set; }

        public int _columnCount { get;   set; }

        public _SankeyXyNodeColumn(int columnCount)
        {
            _placeNodeViews = new List<ISankeyXyNodeView>();
            _columnCount = columnCount;
        }

        public double _calcWeight()
        {
            var sum = 0.0;
            foreach (var nodeView in _placeNodeViews)
            {
                // The column weight is the plain sum of its node weights; an empty column weighs
                // 0.
                sum += nodeView._weight();
            }
            return sum;
        }
    }
}
