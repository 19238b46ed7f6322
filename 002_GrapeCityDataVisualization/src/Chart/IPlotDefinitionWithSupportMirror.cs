using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinitionWithSupportMirror : IPlotDefinition
    {
        /// <summary>
        /// Only definitions that implement this interface expose the mirror support flag.
        /// </summary>
        bool _supportMirror();
    }
}
