/*
 * Cartesian annotation item that can be bound to a point view or to a coordinate value, and
 * reports the coordinate value it holds.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShapeAnnotationCartesianOverlayItemView
        : IAnnotationCartesianOverlayItemView
    {
        ICoordinateValue _coordinateValue();

        void _bindPointView(ICartesianPointView pointView);

        void _bindCoordinateValue(ICoordinateValue coordinateValue);
    }
}
