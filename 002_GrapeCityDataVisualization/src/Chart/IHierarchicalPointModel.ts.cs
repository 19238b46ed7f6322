/*
 * Point model for one node of a hierarchy, carrying its name, depth, nullable value, child models,
 * detail value and value definition string.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointModel : IPointModel
    {
        string valueDefinition { get; }
        DataValueType detail { get; }
        string name { get; }
        int depth { get; }
        double? value { get; }
        List<IHierarchicalPointModel> children { get; }
    }
}
