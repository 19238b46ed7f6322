/*
 * Retained render element with a parent, transform and clipping that draws itself through an
 * IRenderEngineApi.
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
