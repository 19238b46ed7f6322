/*
 * Legend definition for an encoding that creates its legend data model.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEncodingLegendDefinition : ILegendDefinition, IDefinition, IWithPluginObjectBuilder
    {
        ILegendDataModel _createDataModel();
    }
}
