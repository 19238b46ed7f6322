/*
 * Defines the bar point view used for waterfall plots, which carries a waterfall point type string
 * that rule actions can set. It also defines the series view that creates the right point view for
 * each data point. The series view first checks for total point data to choose between a total and
 * a regular point view, then picks the polygonal, radial or plain variant from the axis mode.
 * Changing the waterfall type through its property marks the plot area data dirty, while the plain
 * setter does not.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPointView<TDefinition, TOwnerView, TData> : _BarXyCartesianPointView<TDefinition, TOwnerView, TData>, IWaterfallPointView, IWaterfallPointModel
        where TDefinition : class, IWaterfallPlotDefinition where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Starts as an empty string rather than null, so assigning null through waterfallType
        /// still counts as a change and marks the data dirty.
        /// </summary>
        private string _waterfallPointType = "";
        public _WaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index, pointViewLayout)
        {
        }
        /// <summary>
        /// Intercepts the rule property "fields.waterfall-type", converts its value to a string and
        /// routes it through waterfallType, so the change marks data dirty; every other property
        /// goes to the base handler.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "fields.waterfall-type")
            {
                waterfallType = _Utility._anyObjectToString(value);
                return;
            }
            base._setRuleActionValue(property, value);
        }
        /// <summary>
        /// Stores the type directly and leaves the dirty flag alone, unlike the waterfallType
        /// setter.
        /// </summary>
        public void _setWaterfallPointType(string type)
        {
            _waterfallPointType = type;
        }

        /// <summary>
        /// Virtual, so subclasses can report a different type; the waterfallType getter and the
        /// change check in its setter both read through this method.
        /// </summary>
        public virtual string _getWaterfallPointType()
        {
            return _waterfallPointType;
        }

        public string waterfallType
        {
            get
            {
                return _getWaterfallPointType();
            }
            set
            {
                // Only a real change sets the dirty flag, so assigning the same string twice does
                // nothing the second time.
                if (_getWaterfallPointType() != value)
                {
                    _setWaterfallPointType(value);
                    // To mark data dirty, the code walks from this point view to its plot view,
                    // then to the layout view, then to the plot area view.
                    _getPlotView()._getLayoutView()._getPlotAreaView()._isDataDirty = true;
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // Answers its own query name and otherwise defers to the bar point view's query
            // handling.
            if (name == "waterfallPointView")
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }
    }
    /// <summary>
    /// Series view for waterfall bars; it changes only how point views are created.
    /// </summary>
    public class _WaterfallSeriesView<TDefinition, TOwnerView> : _BarCartesianSeriesView<TDefinition, TOwnerView>
        where TDefinition : class, IWaterfallPlotDefinition where TOwnerView : class, ICartesianGroupView, IWithDefinition<TDefinition>
    {
        public _WaterfallSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }
        /// <summary>
        /// Each new point view receives the current count of point views as its index, so points
        /// created in order get indexes 0, 1, 2 and so on; each also receives the plot view's
        /// shared point view layouter.
        /// </summary>
        protected override IBarCartesianPointView _createPointView(ICartesianPointData data)
        {
            var axisMode = _getAxisMode();
            // Total point data is checked first, so a total point never reaches the regular point
            // views below.
            if ((data is IWaterfallTotalPointDataModel))
            {
                if (axisMode == AxisMode.Polygon)
                {
                    return new _TotalPolygonalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
                }
                else if (axisMode == AxisMode.Radial)
                {
                    return new _TotalRadialWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
                }
                else
                {
                    // Any axis mode other than polygon or radial gets the plain total point view.
                    return new _TotalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
                }
            }
            // Regular points use the same axis mode split: the polygonal view, the radial view, or
            // the plain waterfall point view defined above.
            if (axisMode == AxisMode.Polygon)
            {
                return new _PolygonalWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
            else if (axisMode == AxisMode.Radial)
            {
                return new _RadialWaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
            else
            {
                return new _WaterfallPointView<TDefinition, _WaterfallSeriesView<TDefinition, TOwnerView>, ICartesianPointData>(this, data, _getCartesianPointViews().Count, _getCartesianPlotView()._pointViewLayouter);
            }
        }
    }
}
