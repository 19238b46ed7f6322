/*
 * Plot definition that reports whether it supports mirroring.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinitionWithSupportMirror:IPlotDefinition
    {
        bool _supportMirror();
    }
}
