using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A grouping that a query applies, and the name of the field it groups by.
    /// </summary>
    public interface IQueryGroupByOption
    {
        IQueryGroupingDefinition groupingDefinition { get; }
        string groupingField { get; }
    }
}
