/*
 * Base content view of a legend: a scrollable view owned by an ILegendView, with defaults that
 * subclasses override, namely zero measured size, no hit-test result, no intersection and no
 * _enlarge candidate. Scrolling needs both the base scroll check and the owning legend's consent,
 * and the scroll content size comes from the legend view. Orientation falls back from the legend's
 * own option to the plot area's legend option to the chart configuration's legend option, and
 * defaults to horizontal.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _LegendContentView : _ScrollableView<ILegendView>, ILegendContentView
    {
		private readonly string _className = "";
		public _LegendContentView(ILegendView legendView) : base(legendView) {
        }
        public ILegendView _legendView() {
            return _owner;
        }

        protected override string _getClassName() {
            // No class name is reported unless scrolling is possible.
            if (!_canScroll()) {
                return null;
            }
            return _className;
        }

        public virtual Orientation _orientation() {
            Orientation? fromLegend = _legendView()._option.orientation;
            if (fromLegend != null) {
                return _EnumExtension._toNonNullEnum(fromLegend, Orientation.Horizontal);
            }

            // Example: with no orientation on the legend and a value set on the plot area's legend
            // option, that value is returned and the chart configuration is not consulted.
            Orientation? fromPlotArea = _legendView()._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.orientation;
            if (fromPlotArea != null) {
                return _EnumExtension._toNonNullEnum(fromPlotArea, Orientation.Horizontal);
            }

            // The ?. operator yields null when the configuration has no legend option, and that
            // null is passed on with Horizontal as the fallback argument.
            Orientation? fromChart = _legendView()._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.orientation;
            return _EnumExtension._toNonNullEnum(fromChart, Orientation.Horizontal);
        }

        public override bool _canScroll() {
            if (!base._canScroll()) {
                return false;
            }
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
        /// A null result tells _LegendAligment._align that this view has no candidate, so the view
        /// is skipped in every reduction round.
        /// </summary>
        public virtual ISize _enlarge() {
            return null;
        }

        public virtual void _restore() {
        }

        protected override IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            return null;
        }
    }
}
