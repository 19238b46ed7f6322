/*
 * Computes the legend symbol size for the radial parallel line plot. It takes its own measurement
 * only when the legend item has no explicit size, symbols are shown and the related series style
 * option gives a symbol size. In every other case it defers to the base line-legend sizing.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  internal class _LineRadialParallelLegendSymbolView : _LineLegendSymbolView
  {
    public _LineRadialParallelLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, showSymbol, colorBuilder, styleBuilder)
    {
    }

    public override ISize _calculateSymbolSize(IRender render)
    {
      if (!_legendItemView()._data._size.HasValue)
      {
        if (_showSymbol())
        {
          if (_LegendUtility._getRelativedSeriesViewStyle(this) is ISeriesStyleOption seriesStyleOption)
          {
            if (seriesStyleOption.symbolSize.HasValue)
            {
              return _measureSymbolSize(render, 1.0);
            }
          }
        }
      }
      return base._calculateSymbolSize(render);
    }
  }
}
