/*
 * Plot view for Cartesian scatter charts. It creates scatter group views and uses the Cartesian
 * layout policy and the symbol data-label render. It adds x padding for ordinal category axes and
 * extends hit testing so a point is also hit through its background shape. Symbols are shown
 * unless the plot config turns them off.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <inheritdoc />
    public class _ScatterCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>
        where TOwnerView : class, IPlotListLayoutView
    {
        /// <inheritdoc cref="_ScatterCartesianPlotView{TOwnerView}" />
        public _ScatterCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
            : base(ownerView, definition, plotData)
        {
        }

        /// <inheritdoc />
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _ScatterCartesianGroupView<_ScatterCartesianPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        /// <inheritdoc />
        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _CartesianPlotLayoutPolicy();
        }

        /// <inheritdoc />
        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _CartesianSymbolDataLabelsRender(this);
        }

        /// <inheritdoc />
        protected override double _xPadding()
        {
            // Padding changes only for category plot data with an existing x axis on an ordinal
            // scale. In that case 0.5 is returned, except in non-Cartesian axis mode with swapped
            // axes, which keeps the base padding like every other case.
            switch (_data)
            {
                case ICartesianCategoryPlotData cpd:
                    switch(_xAxisView())
                    {
                        case null:
                            break;
                        default:
                            switch(_xAxisView()._scaleModel._scale)
                            {
                                case IOrdinalAxisScale scale:
                                    if (_getAxisMode() != AxisMode.Cartesian && _getSwapAxes())
                                        break;
                                    return 0.5;
                            }
                            break;
                    }
                    break;
            }
            return base._xPadding();
        }

        /// <inheritdoc />
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Hit testing answers only at this view's own z-level; other levels return null.
            switch (currentZLevel)
            {
                case var value when value == _zLevel:
                    // The base hit test runs first and its result wins. Background shapes are
                    // checked only when it finds nothing.
                    var ret = base._hitTest(point, currentZLevel, prediction);
                    switch (ret)
                    {
                        case null:
                            break;
                        default:
                            return ret;
                    }
                    _HitTestTraverseContext ctx;
                    foreach (var groupView in _getGroupViews())
                    {
                        // A fresh context per group view keeps a hit or cancel from one group from
                        // carrying into the next.
                        ctx = new _HitTestTraverseContext();
                        groupView._traverseCartesianSeriesView((s, c) =>
                        {
                            foreach (var pv in s._getCartesianPointViews())
                            {
                                var background = pv._getBackgroundShape();
                                // A point counts only when its background shape exists, contains
                                // the point and has a legend background color. Within one series
                                // the loop keeps going, so the last matching point overwrites
                                // earlier ones.
                                if (background != null && background._contains(point) && pv._getLegendBackgroundColor() != null)
                                {
                                    var hitResult = new HitTestResult(point, pv, pv, ElementType.DataPoint, null);
                                    // A hit rejected by the prediction stores null but still sets
                                    // the cancel flag.
                                    c._hitTestResult = prediction != null && !prediction.predicate(hitResult) ? null : hitResult;
                                    c._cancel = true;
                                }
                            }
                        }, ctx);
                        // The first group that produces a non-null result returns it; if none
                        // does, the method returns null.
                        if (ctx._hitTestResult != null)
                            return ctx._hitTestResult;
                    }
                    return null;
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        public override bool _getShowSymbol()
        {
            // A null symbols option defaults to true, so symbols show unless set to false.
            return _Utility._toNonNullBoolean(_definition._plotConfigOption.symbols, true);
        }
    }
}
