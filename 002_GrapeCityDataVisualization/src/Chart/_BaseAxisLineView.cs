/*
 * Serves as the base for views that draw the line of an owning axis view, with subclasses
 * supplying layout. It derives the line's width and style from the axis options and reports no
 * hit-test result.
 */
namespace GrapeCity.DataVisualization.Chart {
  public abstract class _BaseAxisLineView<TAxisView> : _BaseView<TAxisView>, IAxisLineView where TAxisView : class, IAxisView {
    public _BaseAxisLineView(TAxisView ownerView) : base(ownerView) {
    }

    #region IView members
    /// <summary>
    /// Always null, so hit tests never report the axis line itself.
    /// </summary>
    public IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
      return null;
    }
    #endregion

    #region IRectangleLayoutView members
    public abstract void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    #endregion

    #region IAxisLineView members
    protected IAxisView _getAxisView() {
      return this._owner;
    }

    public double _getAxisLineWidth() {
      var axisOption = this._getAxisView()._getDefinition()._option;
      // True is passed as the fallback when the axisLine option is unset.
      if (_Utility._toNonNullBoolean(axisOption.axisLine, true)) {
        double? w = axisOption.lineStyle?.strokeWidth;
        // The width is 0 when the line is turned off, or when the stroke width is missing or not
        // positive; for example, a stroke width of -1 yields 0, and 2 yields 2.
        if (w != null && w > 0d)
          return (double)w;
      }
      return 0d;
    }
    #endregion

    /// <summary>
    /// Applies the default line style first, then the config, plot-area and axis style options,
    /// then the axis line style. Fill is set to none after all of those layers.
    /// </summary>
    protected IStyle _buildStyle() {
      IStyle style = _StyleUtility._buildStyle();
      var axisOption = this._getAxisView()._getDefinition()._option;
      var coordinateSystemDefinition = this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
      _StyleUtility._applyStyle(style, _ViewUtility._defaultLineStyle());
      _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getDvConfigOption().style);
      _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getPlotAreaOption().style);
      _OptionUtility._applyStyleOption(style, axisOption.style);
      _OptionUtility._applyLineStyleFromStyleOption(style, axisOption.lineStyle);
      _StyleUtility._applyFill(style, _CssColor._none());
      return style;
    }
  }
}
