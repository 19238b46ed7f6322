/*
 * Schedules a frame callback, optionally tied to a control, or a callback after a delay.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRequestAnimationFrame
    {
        void requestAnimationFrame(IIFrameCallBack callBack, IControl control = null);

        void setTimeOut(double delay, ICallback callBack);
    }
}
