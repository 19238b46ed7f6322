/*
 * Exposes the palette color provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithPaletteColorProvider
    {
        IPaletteColorProvider _getPaletteColorProvider();
    }
}
