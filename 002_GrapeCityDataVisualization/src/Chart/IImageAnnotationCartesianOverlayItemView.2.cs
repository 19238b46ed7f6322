/*
 * Declares an image annotation item view whose inner width and height can be set, and whose
 * nullable width and height can be read.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageAnnotationCartesianOverlayItemView : IShapeAnnotationCartesianOverlayItemView
    {
        void _setInnerWidth(double? value);
        void _setInnerHeight(double? value);
        double? _getWidth();
        double? _getHeight();
    }
}
