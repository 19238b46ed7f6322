/*
 * Render engine element that is also a parent of other elements and carries a class name string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupRenderEngineElement
        : IRenderEngineElementParent, IRenderEngineElement
    {
        // https://developer.mozilla.org/en-US/docs/Web/SVG/Attribute/class
        string className { get; }
    }
}
