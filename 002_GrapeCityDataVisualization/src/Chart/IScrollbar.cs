/*
 * Disposable scrollbar with a fixed orientation, visible amount and range, plus a settable value,
 * active flag and bounds. It also has a scroll callback and a refresh method.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;

    public interface IScrollbar : IDisposable
    {
        Orientation _orientation { get; }
        double _value { get; set; }
        double _visibleAmount { get; }
        double _minimum { get; }
        double _maximum { get; }
        bool _isActive { get; set; }
        IRectangle _bounds { get; set; }
        ScrollCallback _scrollCallback { get; set; }
        void _refresh();
    }
}
