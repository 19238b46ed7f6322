/*
 * Exposes a render through _render and is released through Dispose.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    // 可释放的渲染器
    public interface ISurfaceRender : IDisposable
    {
        IRender _render();
    }
}
