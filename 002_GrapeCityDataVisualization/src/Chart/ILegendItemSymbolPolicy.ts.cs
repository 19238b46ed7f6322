/*
 * Policy that computes the size of a legend item's symbol.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSymbolPolicy  
    {
        ISize _calculateSymbolSize();
    }
}
