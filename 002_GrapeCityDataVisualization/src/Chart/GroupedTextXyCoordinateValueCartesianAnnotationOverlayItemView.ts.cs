/*
 * Declares an annotation overlay item view positioned by XY coordinate values, which lays out
 * grouped text between inner and outer rotated rectangles and exposes its rectangle-box text
 * symbol annotation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupedTextXyCoordinateValueCartesianAnnotationOverlayItemView :
        IXyCoordinateValueCartesianAnnotationOverlayItemView,
        IInnerAndOutterRotateRectLayouter
    {
        _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation();
    }
}
