// Copies kept out of the build, moved unchanged from IDataSourceDictionary.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Adds a default source for callers that do not name one.
    /// </summary>
    public interface IDataSourceDictionaryWithDefaultDataSource : IDataSourceDictionary
    {
        IDataSource _getDefaultDataSource();
    }
}
