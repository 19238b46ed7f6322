/*
 * An axis definition with set intervals for major ticks, minor ticks and labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIntervalHiddenAxisDefinition : IAxisDefinition
    {
        double _majorTickInterval { get; }
        double _minorTickInterval { get; }
        double _labelInterval { get; }
    }
}
