/*
 * Declares a shape annotation item view that also lays out inner and outer rotated rectangles and
 * exposes its rectangle box text annotation.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupedTextAnnotationCartesianOverlayItemView : IShapeAnnotationCartesianOverlayItemView, IInnerAndOutterRotateRectLayouter
    {
        _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation();
    }
}
