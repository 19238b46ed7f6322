/*
 * Reads the current item indexes and replaces them with a new list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemDataSourceWithDataItemIndex
    {
        List<int> _getIndexes();

        void _reIndexes(List<int> indexes);
    }
}
