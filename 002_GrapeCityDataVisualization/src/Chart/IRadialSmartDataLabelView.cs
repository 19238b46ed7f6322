/*
 * Declares a data label view on a radial layout that reports an optional angle and offset and its
 * rectangle, and can be repositioned or offset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialSmartDataLabelView : IDataLabelView, IViewWithHitTest
    {
        double? _getAngle();
        void _setPosition(double value);
        IRectangle _rectangle();

        double? _getOffset();

        void _setOffset(double? value);

        bool _offsety(double y,bool keepradius);
    }
}
