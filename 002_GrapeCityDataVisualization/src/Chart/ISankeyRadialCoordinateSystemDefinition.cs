namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of the polar coordinate system of a radial sankey plot.
    /// </summary>
    public interface ISankeyRadialCoordinateSystemDefinition : IPolarCoordinateSystemDefinition
    {
    }
}
