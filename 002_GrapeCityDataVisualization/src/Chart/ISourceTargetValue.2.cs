/*
 * Value with source and target parts. Its new value member returns ISourceTargetValue, hiding any
 * inherited member with that name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISourceTargetValue : IValue, IQueryInterface
    {
        new ISourceTargetValue value { get; }
        GrapeCity.DataVisualization.Options.DataValueType source { get; }
        GrapeCity.DataVisualization.Options.DataValueType target { get; }
    }
}
