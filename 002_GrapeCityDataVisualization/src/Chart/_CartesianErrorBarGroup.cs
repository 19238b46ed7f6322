/*
 * Builds and keeps the error-bar item views for one data slice of a cartesian overlay, with
 * options and plot access taken from the owner overlay view. `_createOrUpdateItems` pulls point
 * values from the slice and has a variability calculator compute error amounts. It lines those
 * results up with the slice's point views and keeps one item view per point view, reusing items
 * across calls and flagging the ones that the option's field or detail key excludes. On percentage
 * plots, absolute error amounts are rescaled by the total at the same X across all series.
 * `_range` and `_bindPointView` work on the items that `_createOrUpdateItems` has built, so they
 * see nothing before it runs.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianErrorBarGroup<TOption, TDefinition, TOwnerView> : IErrorBarGroup where TOption : class, IErrorBarOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IErrorBarCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        private readonly _CartesianOverlayDataSlice _slice;
        /// <summary>
        /// Item views indexed like the slice's point views, so a later update call can reuse the
        /// item at the same position.
        /// </summary>
        private readonly System.Collections.Generic.List<IErrorBarCartesianOverlayItemView> _items;
        private readonly ICartesianOverlayGroupView _overlayGroupView;
        /// <summary>
        /// Results of the latest calculator run, in the order of the extracted points rather than
        /// of the point views.
        /// </summary>
        private System.Collections.Generic.List<IVariability> _variabilities;
        protected readonly TOwnerView _owner;
        public _CartesianErrorBarGroup(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
        {
            this._owner = overlayView;
            this._slice = slice;
            this._items = new System.Collections.Generic.List<IErrorBarCartesianOverlayItemView>();
            this._overlayGroupView = overlayGroupView;
        }

        /// <summary>
        /// Returns the value extent that the given items' error bars cover as [min, max], or null
        /// when no item has a non-null join and is both unfiltered and attached. For example, join
        /// 10 with plus 2 and minus 3 and a direction that is neither increasing nor decreasing
        /// gives [7, 12].
        /// </summary>
        public System.Collections.Generic.List<System.Nullable<double>> _range(System.Collections.Generic.List<IErrorBarCartesianOverlayItemView> items)
        {
            IVariability variability = default(IVariability);
            System.Nullable<double> join = default(System.Nullable<double>), min = default(System.Nullable<double>), max = default(System.Nullable<double>);
            System.Collections.Generic.List<IVariability> attached = new System.Collections.Generic.List<IVariability>();
            foreach (var item in items)
            {
                variability = item._varibility();
                join = variability.join;
                if (join != null)
                {
                    if (!item._filtered && item._attached())
                    {
                        ArrayExtension.push(attached, variability);
                    }
                }
            }

            // The extent starts at the first qualifying join, so a bar with NaN plus and minus
            // still counts its own join value.
            if (attached.Count > 0)
            {
                ErrorBarDirection direction = _getOption().direction;
                min = ArrayExtension.get(attached, 0).join;
                max = ArrayExtension.get(attached, 0).join;
                foreach (var current in attached)
                {
                    // Only a decreasing direction skips the plus side, and only an increasing one
                    // skips the minus side below.
                    if (direction !=ErrorBarDirection.decreasing)
                    {
                        if (!Functions.isNaN(current.plus))
                        {
                            join = current.join;
                            if (join != null)
                            {
                                min = new System.Nullable<double>(Math.min(new System.Nullable<double>[]{current.join + current.plus, current.join, min}));
                                max = new System.Nullable<double>(Math.max(new System.Nullable<double>[]{current.join + current.plus, current.join, max}));
                            }
                        }
                    }

                    if (direction !=ErrorBarDirection.increasing)
                    {
                        if (!Functions.isNaN(current.minus))
                        {
                            join = current.join;
                            if (join != null)
                            {
                                min = new System.Nullable<double>(Math.min(new System.Nullable<double>[]{current.join - current.minus, current.join, min}));
                                max = new System.Nullable<double>(Math.max(new System.Nullable<double>[]{current.join - current.minus, current.join, max}));
                            }
                        }
                    }
                }

                return new System.Collections.Generic.List<System.Nullable<double>>(){min, max};
            }

            return null;
        }

        protected TOption _getOption()
        {
            return _owner._getOption();
        }

        /// <summary>
        /// When the flag is true, the extractor is asked for percentage-adjusted values, which
        /// percentage calculators work on.
        /// </summary>
        private IXyPoints _extractPoints(bool percentage)
        {
            return _CartesianPointDataExtractor.extract(_slice, percentage, false);
        }

        private bool _isPercentageCalculator(IVariabilityCalculator calculator)
        {
            return calculator is _PercentageVariability;
        }

        private bool _isAbsoluteCalculator(IVariabilityCalculator calculator)
        {
            // Custom and fixed calculators give amounts in data units, which `_adjustVariability`
            // rescales on percentage plots.
            return calculator is _CustomErrorBarVariabilityCalculator || calculator is _FixedVariability;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later updates.
        /// </summary>
        public System.Collections.Generic.List<IErrorBarCartesianOverlayItemView> _itemViews()
        {
            return _items;
        }

        private bool _matchesField(ICartesianPointView point)
        {
            IErrorBarOption option = (IErrorBarOption)_getOption();
            // With no field list set, every series matches.
            if (option.field == null)
            {
                return true;
            }

            string valueDefinition = point._getCartesianSeriesView().valueDefinition;
            if (valueDefinition != null)
            {
                // True when the series' value definition is one of the option's fields; a series
                // without a value definition never matches.
                return ((ArrayExtension.indexOf(option.field, valueDefinition) < 0) == false);
            }

            return false;
        }

        private bool _matchesDetailKey(ICartesianPointView point)
        {
            IErrorBarOption option = (IErrorBarOption)_getOption();
            IPlotDefinition plotDefinition = point._getPlotDefinition();
            // Builds the detail-key policy from the plot's plugin settings and checks whether the
            // option's detail key includes this series' detail value.
            return (_BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection)._containsDetailKey(option.detailKey, point._getCartesianSeriesView()._getCartesianSeriesDataModel()._detailValue()));
        }

        /// <summary>
        /// A point is included only if it exists and passes both the detail-key test and the field
        /// test.
        /// </summary>
        private bool _isIncluded(ICartesianPointView point)
        {
            if (point != null)
            {
                if (this._matchesDetailKey(point))
                {
                    return this._matchesField(point);
                }
            }

            return false;
        }

        /// <summary>
        /// Recomputes the error amounts and syncs the item views with the slice's current point
        /// views; it does nothing when no points can be extracted or the calculator returns null.
        /// </summary>
        public void _createOrUpdateItems(IVariabilityCalculator calculator)
        {
            IVariability variability = default(IVariability);
            IXyPoints points = this._extractPoints(this._isPercentageCalculator(calculator));
            if ((points == null))
            {
                return;
            }

            // Error amounts follow the Y values when the owner is Y-related and the X values
            // otherwise.
            System.Collections.Generic.List<System.Nullable<double>> values = _owner._isYRelated()?points.ys:points.xs;
            if ((calculator is _CustomErrorBarVariabilityCalculator))
            {
                _variabilities = ((_CustomErrorBarVariabilityCalculator)calculator)._calculateBy(values, points.points, _owner._getCartesianPlotView());
            }
            else
            {
                _variabilities = calculator._calculate(values);
            }

            if (_variabilities != null)
            {
                System.Collections.Generic.List<ICartesianPointView> pointViews = _slice._pointViews();
                double position = 0;
                // `points.index` holds the point-view indexes that gave extracted values, in
                // ascending order. With 4 point views and indexes [0, 2, 3], point view 1 gets a
                // null variability, and the others take results 0, 1 and 2.
                for (int index = 0; index < pointViews.Count; index++)
                {
                    ICartesianPointView pointView = ArrayExtension.get(pointViews, index);
                    if ((index == ArrayExtension.get(points.index, position)))
                    {
                        variability = ArrayExtension.get(_variabilities, position++);
                        this._adjustVariability(calculator, variability, pointView);
                    }
                    else
                    {
                        variability = null;
                    }

                    // An existing item is updated in place; otherwise a new one is appended, which
                    // lands at `index` when the list is exactly `index` long.
                    if ((index < _items.Count && ArrayExtension.get(_items, index)!= null))
                    {
                        ArrayExtension.get(_items, index)._updateData(variability);
                    }
                    else
                    {
                        ArrayExtension.push(_items, this._createItemView(calculator, variability, pointView));
                    }

                    // Filtering is re-evaluated on every update, so option changes take effect
                    // without rebuilding items.
                    ArrayExtension.get(_items, index)._filtered = (this._isIncluded(pointView) == false);
                }
            }
        }

        /// <summary>
        /// Readies one calculator result for its point. Absolute amounts may be rescaled to
        /// percentages, and unless the calculator sets its own join, the join is taken from the
        /// point's axis value.
        /// </summary>
        private void _adjustVariability(IVariabilityCalculator calculator, IVariability variability, ICartesianPointView point)
        {
            if ((this._isAbsoluteCalculator(calculator)))
            {
                this._toPercentage(variability, point);
            }

            if ((!calculator._replaceJoin()))
            {
                if (_owner._isYRelated())
                {
                    variability.join = _CartesianPointDataExtractor.getAxisYValue(point, false, false, false);
                }
                else
                {
                    variability.join = _CartesianPointDataExtractor.getAxisXValue(point);
                }
            }
        }

        /// <summary>
        /// Only Y-related bars on a percentage plot are rescaled; in all other cases plus and minus
        /// keep their units. For example, values 30 and -10 at the same X give a total of 40, so
        /// plus 4 becomes 0.1.
        /// </summary>
        private void _toPercentage(IVariability variability, ICartesianPointView point)
        {
            double total = default(double);
            ICartesianPlotView plotView = _owner._getCartesianPlotView();
            if ((plotView._isPercentage()))
            {
                if ((_owner._isYRelated()))
                {
                    total = this._sumAbsoluteValues(point, plotView);
                    variability.setPlus(new System.Nullable<double>(variability.plus / total));
                    variability.setMinus(new System.Nullable<double>(variability.minus / total));
                }
            }
        }

        /// <summary>
        /// Adds up the absolute values of every point, in every group and series of the plot, that
        /// shares this point's X value.
        /// </summary>
        private double _sumAbsoluteValues(ICartesianPointView point, ICartesianPlotView plotView)
        {
            SumClosure closure = new SumClosure();
            w total = default(w);
            total = new w();
            closure.owner = this;
            closure.axisXValue = _CartesianPointDataExtractor.getAxisXValue(point);
            plotView._traverseCartesianGroupView<v>(new ITraverseCallbackWithContext<ICartesianGroupView, v>(closure.TraverseGroup), total);
            // A zero total returns 1, so the division in `_toPercentage` leaves plus and minus
            // unchanged instead of dividing by zero.
            if (total.a == 0)
            {
                return 1;
            }

            return total.a;
        }

        private System.Collections.Generic.List<ICartesianPointView> _pointViewsOf(ICartesianSeriesView series)
        {
            return series._getCartesianPointViews();
        }

        /// <summary>
        /// Picks the item view class from the plot's axis mode.
        /// </summary>
        private IErrorBarCartesianOverlayItemView _createItemView(IVariabilityCalculator calculator, IVariability variability, ICartesianPointView point)
        {
            IErrorBarCartesianOverlayItemView itemView = default(IErrorBarCartesianOverlayItemView);
            GrapeCity.DataVisualization.Options.AxisMode mode = _owner._getCartesianPlotView()._getAxisMode();
            // Radial and polygonal axis modes get radial item views, every other mode XY ones.
            if ((mode == GrapeCity.DataVisualization.Options.AxisMode.radial) || (mode == GrapeCity.DataVisualization.Options.AxisMode.polygonal))
            {
                itemView = new _ErrorBarRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView>(_owner, _overlayGroupView, calculator, variability, point);
            }
            else if ((mode != GrapeCity.DataVisualization.Options.AxisMode.polygonal))
            {
                itemView = new _ErrorBarXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView>(_owner, _overlayGroupView, calculator, variability, point);
            }

            return itemView;
        }

        /// <summary>
        /// Passes the binding on to every item in order.
        /// </summary>
        public void _bindPointView()
        {
            foreach (var item in _items)
            {
                item._bindPointView();
            }
        }

        /// <summary>
        /// Carries the owner and the target X value into the traversal callbacks used by
        /// `_sumAbsoluteValues`.
        /// </summary>
        private sealed class SumClosure
        {
            public _CartesianErrorBarGroup<TOption, TDefinition, TOwnerView> owner;
            public System.Nullable<double> axisXValue;
            /// <summary>
            /// Created on first use and then reused for every group visited in the traversal.
            /// </summary>
            public ITraverseCallbackWithContext<ICartesianSeriesView, v> seriesCallback;
            public SumClosure()
            {
            }

            internal void TraverseGroup(ICartesianGroupView group, v context)
            {
                ITraverseCallbackWithContext<ICartesianSeriesView, v> callback = this.seriesCallback;
                if (callback == null)
                {
                    callback = this.seriesCallback = new ITraverseCallbackWithContext<ICartesianSeriesView, v>(this.SumSeries);
                }

                group._traverseCartesianSeriesView<v>(callback, context);
            }

            /// <summary>
            /// Adds the absolute value of each point in the series whose X equals the target X;
            /// points with a null or NaN value are skipped.
            /// </summary>
            internal void SumSeries(ICartesianSeriesView series, v context)
            {
                System.Nullable<double> pointX = default(System.Nullable<double>), value = default(System.Nullable<double>);
                foreach (var pointView in owner._pointViewsOf(series))
                {
                    pointX = _CartesianPointDataExtractor.getAxisXValue(pointView);
                    value = axisXValue;
                    if (pointX != value)
                    {
                        continue;
                    }

                    value = pointView._value();
                    if (value == null)
                    {
                        continue;
                    }

                    if (Functions.isNaN(pointView._value()))
                    {
                        continue;
                    }

                    context.a += Math.abs((double)pointView._value());
                }
            }
        }
    }
}
