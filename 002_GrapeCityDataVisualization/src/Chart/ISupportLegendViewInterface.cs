/*
 * Five small contracts let a view take a value from the legend: a shape name, a nullable size, a
 * color, a nullable lightness and a background color. Each is a getter and setter pair, and a view
 * implements only the ones it supports.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISupportLegendShapeView : IView, IQueryInterface
    {
        string _getLegendShape();

        void _setLegendShape(string shape);
    }

    public interface ISupportLegendSizeView:IView,IQueryInterface
    {
        double? _getLegendSize();

        void _setLegendSize(double? size);
    }

    public interface ISupportLegendColorView:IView,IQueryInterface
    {
        IColor _getLegendColor();

        void _setLegendColor(IColor color);
    }

    public interface ISupportLegendLightnessView:IView,IQueryInterface
    {
        double? _getLegendLightness();

        void _setLegendLightness(double? lightness);
    }

    public interface ISupportLegendBackgroundColorView : IView, IQueryInterface
    {
        IColor _getLegendBackgroundColor();
        void _setLegendBackgroundColor(IColor color);
    }
}
