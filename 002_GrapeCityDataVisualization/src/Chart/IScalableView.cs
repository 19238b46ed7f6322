/*
 * A view whose scale factor can be read and set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IScalableView :IView
    {
        double _getScale();
        void _setScale(double value);
    }
}
