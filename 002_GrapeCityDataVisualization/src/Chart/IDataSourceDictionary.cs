/*
 * Collection of data sources: list them all, look one up by name, or add one.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSourceDictionary
    {
        List<IDataSource> _getDataSources();
        IDataSource _getDataSource(string name);
        void _add(IDataSource dataSource);
    }
}
