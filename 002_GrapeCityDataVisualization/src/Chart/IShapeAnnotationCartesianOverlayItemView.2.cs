/*
 * Declares shape annotation item views that hold a coordinate value and can be bound either to a
 * point view or to a coordinate value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //提供形状注释覆盖项图形项目视图通用接口
    public interface IShapeAnnotationCartesianOverlayItemView : IAnnotationCartesianOverlayItemView
    {
        ICoordinateValue _coordinateValue();
        void _bindPointView(ICartesianPointView pointView);
        void _bindCoordinateValue(ICoordinateValue coordinateValue);
    }
}
