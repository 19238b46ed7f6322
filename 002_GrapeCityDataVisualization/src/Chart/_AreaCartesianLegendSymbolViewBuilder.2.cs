
/*
 * Area plot legend symbol builder that passes both of its flags, which default to false and true,
 * to the base builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _AreaCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
  {
    public _AreaCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true): base(showSymbols, useSymbolStyle)
    {

    }
  }
}
