/*
 * Factory for the interactive UI parts of a chart. It creates a zoom button control for a zoom
 * container, separate zoom-in, zoom-out and reset buttons bound to a zoomable view, and scrollbars
 * built from an orientation, a value, a visible amount and a range. It implements IDisposable.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;

    /// <summary>
    /// Provides an extended interface for manage dom elements.
    /// </summary>
    public interface IDomElementManager : IDisposable
    {
        IUIControl _createZoomButtons(IZoomContainer zoomContainer, Options.IZoomButtonOption buttonsOption);

        IUIButton _createZoomInButton(IZoomableView zoomView, Options.IButtonStyleOption btnStyle);

        IUIButton _createZoomOutButton(IZoomableView zoomView, Options.IButtonStyleOption btnStyle);

        IUIButton _createZoomResetButton(IZoomableView zoomView, Options.IButtonStyleOption btnStyle);

        IScrollbar _createScrollbar(Orientation orientation, double value, double visibleAmount, double minimum, double maximum);
    }
}
