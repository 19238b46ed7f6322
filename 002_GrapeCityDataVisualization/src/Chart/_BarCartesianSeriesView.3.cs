/*
 * Bar series view for cartesian charts: it picks the point view type for each data point from the
 * current axis mode and works out the bar's bottom and top widths from the plot and global bar
 * options. Each width is computed on the first request and cached in a nullable field, and later
 * calls return the cached value. The cluster name and the bar's index within that cluster are
 * stored as given through plain getters and setters, which do no checks.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianSeriesView<TDefinition, TOwnerView> : _BaseCartesianSeriesView<TDefinition, TOwnerView, ICartesianSeriesData, IBarCartesianPointView>, IBarCartesianSeriesView, ICartesianSeriesView, ISeriesView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IViewWithHasSelection, IWithSwapAxes, IWithAxisMode, IWithShowSymbol where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
    {
        /// <summary>
        /// Cached results of _barBottom and _barTop; null means the width has not been computed
        /// yet.
        /// </summary>
        private System.Nullable<double> _barBottomValue;
        private System.Nullable<double> _barTopValue;
        /// <summary>
        /// Position of this series' bar inside its cluster, kept as a double and only changed
        /// through _setBarIndexInCluster.
        /// </summary>
        private double _barIndexInCluster;
        private string _cluster;
        public _BarCartesianSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
            _barIndexInCluster = 0;
            _cluster = "";
        }
        /// <summary>
        /// Radial axis mode gives a radial bar view, Polygonal gives a polygonal one, and any other
        /// mode falls back to the XY bar view. Each view receives this series, its data, the
        /// current number of point views as its index, and the plot view's shared point layouter.
        /// </summary>
        protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
        {
            var axisMode = _getAxisMode();
            if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
            {
                return new _BarRadialCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
            else if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polygonal)
            {
                return new _PolygonalBarCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
            else
            {
                return new _BarXyCartesianPointView<TDefinition, _BarCartesianSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
        }
        /// <summary>
        /// Chart-wide bar options taken from the definition's configuration; this may be null, and
        /// both width methods check for that.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.IBarOption _globalBarOption()
        {
            return _getDefinition()._getDvConfigOption().bar;
        }
        /// <summary>
        /// Bar options for this plot only; these take precedence over the global options when a
        /// width is resolved.
        /// </summary>
        protected GrapeCity.DataVisualization.Options.IPlotBarOption _plotBarOption()
        {
            return _getDefinition()._plotConfigOption.bar;
        }
        /// <summary>
        /// Uses the first non-null value in this order: plot bottomWidth, global bottomWidth, plot
        /// width, global width. If none is set, or the value is NaN, the width is 50; otherwise it
        /// is clamped to 0..100. For example, with no bottomWidth anywhere and a plot width of 120,
        /// the result is 100. Because the result is cached, option changes made after the first
        /// call are not picked up.
        /// </summary>
        public double _barBottom()
        {
            if (_barBottomValue != null)
            {
                return _barBottomValue.Value;
            }
            var global = _globalBarOption();
            GrapeCity.DataVisualization.Options.IPlotBarOption chart;
            chart = _plotBarOption();
            System.Nullable<double> value;
            if (chart != null)
            {
                value = chart.bottomWidth;
            }
            else
            {
                value = null;
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.bottomWidth;
                }
            }
            if (value == null)
            {
                if (chart != null)
                {
                    value = chart.width;
                }
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.width;
                }
            }
            // A missing value and a NaN value both fall back to the same default of 50.
            if (value == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
            {
                _barBottomValue = (50);
            }
            else
            {
                // The clamp runs only on real numbers, so -20 becomes 0 and 250 becomes 100.
                if (value > 100)
                {
                    value = (100);
                }
                if (value < 0)
                {
                    value = (0);
                }
                _barBottomValue = value.Value;
            }
            return _barBottomValue.Value;
        }
        /// <summary>
        /// Uses the same fallback chain as _barBottom, but starts from topWidth: plot topWidth,
        /// global topWidth, plot width, global width. The NaN default and the 0..100 clamp are the
        /// same, so a plot topWidth of -5 gives 0.
        /// </summary>
        public double _barTop()
        {
            if (_barTopValue != null)
            {
                return _barTopValue.Value;
            }
            var global = _globalBarOption();
            GrapeCity.DataVisualization.Options.IPlotBarOption chart;
            chart = _plotBarOption();
            System.Nullable<double> value;
            if (chart != null)
            {
                value = chart.topWidth;
            }
            else
            {
                value = null;
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.topWidth;
                }
            }
            if (value == null)
            {
                if (chart != null)
                {
                    value = chart.width;
                }
            }
            if (value == null)
            {
                if (global != null)
                {
                    value = global.width;
                }
            }
            if (value == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(value))
            {
                _barTopValue = (50);
            }
            else
            {
                if (value > 100)
                {
                    value = (100);
                }
                if (value < 0)
                {
                    value = (0);
                }
                _barTopValue = value.Value;
            }
            return _barTopValue.Value;
        }
        /// <summary>
        /// Adds nothing to the base layout; all layout work is done by the base cartesian series
        /// view.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
        }
        public double _getBarIndexInCluster()
        {
            return _barIndexInCluster;
        }
        /// <summary>
        /// Stores the value exactly as passed, with no rounding or range check.
        /// </summary>
        public void _setBarIndexInCluster(double value)
        {
            _barIndexInCluster = value;
        }
        public string _getCluster()
        {
            return _cluster;
        }
        /// <summary>
        /// Stores the cluster name exactly as passed; a null value is kept as is.
        /// </summary>
        public void _setCluster(string value)
        {
            _cluster = value;
        }
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{
}
