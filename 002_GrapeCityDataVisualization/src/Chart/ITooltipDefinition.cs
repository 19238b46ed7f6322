/*
 * Disposable tooltip that turns content into HTML, opens at a location with content and a
 * callback, and is closed through a separate close call.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITooltipDefinition :IDisposable
    {
        string _toHtml(ITooltipContent tooltipContent);

        void open(IPoint location, ITooltipContent content, tooltipCallback callback);

        /// <summary>
        /// 打开tooltip后它会自动打开，当需要关闭tooltip时通过此方法关闭。
        /// </summary>
        void close(tooltipCallback callback);
    }
}
