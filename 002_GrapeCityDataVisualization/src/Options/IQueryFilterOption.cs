using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A filter that a query applies, with the data fields it reads.
    /// </summary>
    public interface IQueryFilterOption
    {
        List<IDataFieldDefinition> dataFieldDefinitions { get; }
        IFilterDefinition filterDefinition { get; }
    }
}
