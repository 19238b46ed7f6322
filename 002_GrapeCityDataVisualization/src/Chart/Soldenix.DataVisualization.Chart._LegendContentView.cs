/*
 * Provides the base content area of a legend, which scrolls inside its owning legend view and
 * takes its logical size from that view. Orientation comes from the legend's own option, then the
 * plot area's legend option, then the config legend, and falls back to TopToBottom. The default
 * members do nothing: measuring gives a zero size, hit testing finds nothing, there is no
 * intersection, and _enlarge returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
  public abstract class _LegendContentView : _ScrollableView<ILegendView>, ILegendContentView {
    private readonly string _className = _ClassNames.legendContentView();

    public _LegendContentView(ILegendView legendView)
      : base(legendView) {
    }

    public ILegendView _legendView() {
      return _owner;
    }

    protected override string _getClassName() {
      // A content view that cannot scroll carries no class name at all.
      if (!_canScroll()) return null;
      return _className;
    }

    public virtual Orientation _orientation() {
      var option = _legendView()._option;
      if (option.orientation != null) return option.orientation._toNonNullEnum(Orientation.TopToBottom);
      var legend = _legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
      if (legend?.orientation != null) return legend.orientation._toNonNullEnum(Orientation.TopToBottom);
      var legend1 = _legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
      return legend1?.orientation._toNonNullEnum(Orientation.TopToBottom) ?? Orientation.TopToBottom;
    }
    
    public override bool _canScroll() {
      // Scrolling needs both the base view and the owning legend view to allow it.
      if (!base._canScroll()) return false;
      return _legendView()._canScroll();
    }

    public virtual bool _intersectWith(_RectangleShape rotatedRectangle) {
      return false;
    }

    public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize) {
      return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
    }

    public override ISize _getLogicSize() {
      return _legendView()._getScrollContentSize();
    }

    /// <summary>
    /// _LegendSpaceAllocator reads null as "cannot grow" and skips this view; an override returns
    /// its enlarged size, and _restore undoes a growth that was not chosen.
    /// </summary>
    public virtual ISize _enlarge() {
      return null;
    }

    public virtual void _restore() {}

    protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
      return null;
    }
  }
}
