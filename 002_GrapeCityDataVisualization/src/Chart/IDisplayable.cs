/*
 * Displayable item that draws with a render and context and reports _cutOff, plus a delegate that
 * checks one item.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate bool IDisplayableCheckCallBack(IDisplayable displayable);

    public interface IDisplayable : IWithContains
    {
        void _draw(IRender render, IRenderContext context);
        bool _cutOff();
    }
}
