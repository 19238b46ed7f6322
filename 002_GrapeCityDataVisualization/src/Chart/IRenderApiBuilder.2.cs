/*
 * Builds a render API for a named API from a config plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderApiBuilder :
        IQueryInterface
    {
        IRenderApi buildRenderApi(string api, IConfigPluginOption option);
    }

}
