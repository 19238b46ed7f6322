/*
 * Declares reading the list of item indexes of a data source and replacing it with a new list.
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
