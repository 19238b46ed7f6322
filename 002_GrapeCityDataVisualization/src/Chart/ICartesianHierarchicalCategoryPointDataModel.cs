/*
 * A dimension point model that also carries the keys of each category level.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianHierarchicalCategoryPointDataModel : ICartesianDimensionPointDataModel
    {
        List<DataValueType> hierarchicalKeys { get; }

    }
}
