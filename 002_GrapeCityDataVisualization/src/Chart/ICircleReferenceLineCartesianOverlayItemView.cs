/*
 * Reference line overlay item drawn as a circle, with a radius.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    ///  圆（线）参照线
    ///  暂时无样式，与线参照线相同
    /// </summary>
    public interface ICircleReferenceLineCartesianOverlayItemView : IReferenceLineCartesianOverlayItemView
    {
        double _getRadius();
    }
}
