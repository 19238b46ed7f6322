/*
 * Pairs a zoomable view with a UI control for zoom buttons, and can be switched on, reporting a
 * bool, or off; implementers also release resources through IDisposable.
 */
using GrapeCity.DataVisualization.String;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IZoomContainer : IDisposable
    {
        IZoomableView _zoomView { get; }
        IUIControl _zoomButtons { get; }
        bool _active();
        void _inactive();
    }
}
