/*
 * Holds a group of node views with an integer order and totals their weights. The list starts
 * empty and is only replaced inside the class, but the getter hands out the live list, so callers
 * can change its contents.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    class _SankeyChordNodeView
    {
        private List<ISankeyXyNodeView> _nodeViews;
        private int order;

        public _SankeyChordNodeView(int order)
        {
            _nodeViews = new List<ISankeyXyNodeView>();
            this.order = order;
        }

        public List<ISankeyXyNodeView> _nodes
        {
            get
            {
                return _nodeViews;
            }

            private set
            {
                _nodeViews = value;
            }
        }

        public int _order
        {
            get
            {
                return this.order;
            }

            set
            {
                this.order = value;
            }
        }

        /// <summary>
        /// Adds each node's _weight in list order; an empty group gives 0.0.
        /// </summary>
        public double _getNodesValue()
        {
            var value = 0.0;
            foreach (var x in this._nodes)
            {
                value += x._weight();
            }

            return value;
        }

    }
}
