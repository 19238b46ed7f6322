// Copies kept out of the build, moved unchanged from IScrollableContainer.cs: the built copies stand in other files.
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Owner that can be told to scroll. It is disposable, so it may hold resources.
    /// </summary>
    public interface IScrollableContainerOwner : IDisposable
    {
        void _scrollTo(double x, double y);
    }
}
