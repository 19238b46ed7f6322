/*
 * Declares a single callback method, _loop, which takes no arguments and returns nothing.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIFrameCallBack
    {
        void _loop();
    }
}
