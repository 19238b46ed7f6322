/*
 * A subset of a data source given by integer indexes, with its length and its items.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSlices
    {
        List<int> _indexes { get; }
        IDataSource _getDataSource();
        double _getLength();
        List<object> _getItems();
    }
}
