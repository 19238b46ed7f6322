/*
 * Node in a render element tree with a parent and a settable transform and clipping, which draws
 * itself through an IRenderEngineApi.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngineElement
    {
        IRenderEngineElementParent parent { get; }
        IMatrix transform { get; set; }
        IRegion clipping { get; set; }

        void draw(IRenderEngineApi renderEngine);
    }
}
