/*
 * Cartesian category encoding that is both hierarchical and identifier-based, with an optional
 * date mode.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianCategoryEncodingDefinition : IHierarchicalCategoryEncodingDefinition, IIdentifierEncodingDefinition, ICategoryEncodingDefinition
    {
        Options.DateMode? _dateMode { get; }
    }
}
