/*
 * Geometry of a donut view: center, radius, inner radius, start angle and sweep, each with a
 * getter and a setter. The numeric setters take nullable doubles, while the getters return plain
 * doubles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Display the donut view.
    /// </summary>
    public interface IDonutView : IView
    {
        IPoint _getCenter();

        void _setCenter(IPoint value);

        double _getRadius();

        void _setRadius(double? value);

        double _getInnerRadius();

        void _setInnerRadius(double? value);

        double _getStartAngle();

        void _setStartAngle(double? value);

        double _getSweep();

        void _setSweep(double? value);
    }
}
