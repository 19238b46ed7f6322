namespace GrapeCity.DataVisualization.Chart
{
    using System;

    /// <summary>
    /// Provides an canvas graphics render interface.
    /// </summary>
    public interface IGraphicsRender : IDisposable
    {
        /// <summary>
        /// Gets the default rendering surface.
        /// </summary>
        /// <returns>Returns the default surface render.</returns>
        ISurfaceRender defaultSurfaceRender();
    }
}
