/*
 * Disposable holder that supplies a render.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISurfaceRender : IDisposable
    {
        IRender _render();
    }
}
