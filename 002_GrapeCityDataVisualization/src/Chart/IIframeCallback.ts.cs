/*
 * Callback object with a single parameterless _loop method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIFrameCallBack
    {
        void _loop();
    }
}
