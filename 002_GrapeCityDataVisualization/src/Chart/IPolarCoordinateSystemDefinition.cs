using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a polar coordinate system.
    /// </summary>
    public interface IPolarCoordinateSystemDefinition : ICoordinateSystemDefinition, IWithPlotAreaOption
    {
    }
}
