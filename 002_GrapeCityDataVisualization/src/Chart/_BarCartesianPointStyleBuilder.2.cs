/*
 * Builds a bar point's style in a Cartesian chart by applying several style options to one style
 * object. The generic point view is first cast to a bar point view. Then options are applied from
 * the broadest level to the narrowest: the chart config style, the plot's bar or alternate style,
 * the series styles, and last the point's own internal style.
 */
namespace GrapeCity.DataVisualization.Chart {
  using GrapeCity.DataVisualization.Options;

  public class _BarCartesianPointStyleBuilder<TPointView> : _CartesianPointStyleBuilder<TPointView> where TPointView : class, IBarCartesianPointView {
    public _BarCartesianPointStyleBuilder(bool useSymbolStyle = false, IPointColorBuilder pointColorBuilder = null) : base(useSymbolStyle, pointColorBuilder) {
    }

    /// <summary>
    /// Rejects any view that is not a bar view by throwing RuntimeError with
    /// ExpectIBarCartesianPointView.
    /// </summary>
    protected override TPointView _toPointView(IPointView pointView) {
      if (pointView is IBarCartesianPointView) {
        return (TPointView)pointView;
      }
      throw new RuntimeError(ErrorCode.ExpectIBarCartesianPointView);
    }

    protected override void _applyDataPointStyle(IStyle style, TPointView pointView) {
      // Keep this order, from the whole chart down to the single point, when adding layers.
      _OptionUtility._applyStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);

      _OptionUtility._applyDataPointStyleOption(style, _barDataPointStyle(pointView)); // 柱子Style
      _OptionUtility._applyDataPointStyleOption(style, pointView._getCartesianSeriesView()._internalStyle()); // 系列内部样式
      _OptionUtility._applyDataPointStyleOption(style, pointView._getCartesianSeriesView()._seriesStyle()); // 系列样式
      _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle()); // 数据点内部样式
    }

    /// <summary>
    /// Picks altStyle only when the plot defines one and the point reports itself as alternate.
    /// Otherwise it falls back to the plot's regular style.
    /// </summary>
    protected IDataPointStyleOption _barDataPointStyle(TPointView pointView) {
      return pointView._getPlotView()._getDefinition()._plotConfigOption.altStyle != null && pointView._isAlternate()
        ? pointView._getPlotView()._getDefinition()._plotConfigOption.altStyle
        : pointView._getPlotView()._getDefinition()._plotConfigOption.style;
    }
  }
}
