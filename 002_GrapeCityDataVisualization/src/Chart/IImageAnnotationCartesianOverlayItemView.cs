/*
 * An image annotation overlay view whose inner width and height can be set, and whose width and
 * height can be read, all as optional doubles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public interface IImageAnnotationCartesianOverlayItemView: 
        IShapeAnnotationCartesianOverlayItemView
    {
        void _setInnerWidth(double? value);

        void _setInnerHeight(double? value);

        double? _getWidth();
        double? _getHeight();
    }
}
