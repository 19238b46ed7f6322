/*
 * Declares an object that reports whether symbols are shown.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithShowSymbol
    {
        bool _getShowSymbol();
    }
}
