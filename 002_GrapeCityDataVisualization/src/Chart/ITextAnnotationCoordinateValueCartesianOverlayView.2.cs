/*
 * Declares an annotation overlay view that reports the name of its group.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //分组化注释图视图轴覆盖视图通用接口
    public interface ITextAnnotationCoordinateValueCartesianOverlayView : IAnnotationCartesianOverlayView
    {
        string _getGroupName();
    }
}
