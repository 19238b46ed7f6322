/*
 * Schedules frame callbacks, optionally tied to a control, and delayed callbacks.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRequestAnimationFrame 
    {
        void requestAnimationFrame(IIFrameCallBack callBack, IControl control = null);
        void setTimeOut(double delay, ICallback callBack);
    }
}
