/*
 * Reports whether symbols should be shown.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithShowSymbol
    {
        bool _getShowSymbol();
    }
}
