/*
 * Builds a view renderer for a type name, an owner view and a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewRenderBuilder : IQueryInterface
    {
        IViewRender _buildViewRender(string type, IView owner, IConfigPluginOption option);
    }
}
