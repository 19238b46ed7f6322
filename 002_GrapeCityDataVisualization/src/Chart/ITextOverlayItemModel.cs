/*
 * Overlay item model that exposes read-only text and its text style option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextOverlayItemModel : IOverlayItemModel
    {
        string text { get; }
        ITextStyleOption textStyle { get; }
    }
}
