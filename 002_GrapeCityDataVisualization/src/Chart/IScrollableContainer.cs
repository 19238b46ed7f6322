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

    /// <summary>
    /// Activate reports success as a bool; deactivate undoes it.
    /// </summary>
    public interface IScrollableContainer : IDisposable
    {
        bool _activate();
        void _deactivate();
    }
}
