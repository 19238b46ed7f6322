/*
 * Legend symbol view for Cartesian plots that can report one shared color.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianLegendSymbolView : ILegendSymbolView
    {
        IColor _sameColor();
    }
}
