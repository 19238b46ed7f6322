/*
 * Data label definition with its option, a clone of it and a container view factory.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelDefinition : IDefinition, IWithPluginObjectBuilder, IWithDvConfigOption
    {
        IDataLabelOption _getDataLabelOption();
        /// <summary>
        /// Gives a cloned option next to the plain getter.
        /// </summary>
        IDataLabelOption _cloneOfDataLabelOption();
        IDataLabelContainerView _buildLabelContainerView(IPlotView plotView);
    }
}
