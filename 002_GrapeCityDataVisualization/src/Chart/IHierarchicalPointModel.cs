/*
 * Exposes a data point that sits in a tree, with a name, a depth, an optional numeric value and
 * child points of the same type.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPointModel :IPointModel{
        string valueDefinition { get; }
        DataValueType detail { get; }
        string name { get; }
        int depth { get; }
        double? value { get; }
        List<IHierarchicalPointModel> children { get; }
    }
}
