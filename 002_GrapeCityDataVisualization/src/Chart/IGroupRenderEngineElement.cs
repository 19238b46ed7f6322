/*
 * Render engine element that parents others and has a class name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupRenderEngineElement : IRenderEngineElementParent, IRenderEngineElement
    {
        string className { get; }
    }
}
