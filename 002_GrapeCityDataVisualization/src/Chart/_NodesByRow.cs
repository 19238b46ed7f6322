using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The nodes of a sankey plot that stand in one row (column of the layout), with the row number.
    /// </summary>
    internal class _NodesByRow
    {
        public _NodesByRow(int row)
        {
            _row = row;
            _nodes = new List<ISankeyXyNodeView>();
        }

        public int _row { get; set; }

        public List<ISankeyXyNodeView> _nodes { get; private set; }

        /// <summary>
        /// Sum of the weights of the nodes of the row.
        /// </summary>
        public double _getWeightSum()
        {
            double sum = 0;
            foreach (var node in _nodes)
            {
                sum += node._weight();
            }
            return sum;
        }
    }
}
