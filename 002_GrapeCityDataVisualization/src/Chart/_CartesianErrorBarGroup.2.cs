/*
 * Builds and keeps one error-bar item view for each point view of a cartesian data slice, and
 * works out the value range those bars cover. `_createOrUpdateItems` pulls x/y points from the
 * slice and has the calculator turn the y or x values into variabilities. It pairs those
 * variabilities with point views by position, then creates or updates item views and marks each
 * one as filtered or not. On percentage plots, the plus/minus of custom or fixed variabilities are
 * scaled by the summed absolute values at the same x. `_range` folds the joins and offsets of the
 * eligible items into a min/max pair.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The owner view supplies the option, the plot view and whether bars run along y or x; the
    /// item views it creates share that owner and the overlay group view.
    /// </summary>
    public class _CartesianErrorBarGroup<TOption, TDefinition, TOwnerView> : IErrorBarGroup
        where TOption : class, IErrorBarOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IErrorBarCartesianOverlayView,
            IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _CartesianErrorBarGroup(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
        {
            this._slice = slice;
            _itemViewList = new List<IErrorBarCartesianOverlayItemView>();
            this._owner = overlayView;
            this._overlayGroupView = overlayGroupView;
        }

        private readonly _CartesianOverlayDataSlice _slice;

        private readonly List<IErrorBarCartesianOverlayItemView> _itemViewList;

        /// <summary>
        /// Returns [min, max], or null when no item qualifies. Min and max start at the first join,
        /// so every join is inside the range. Example: join 10, plus 2, minus 3 gives [7, 12] for
        /// both directions, [10, 12] for Plus and [7, 10] for Minus.
        /// </summary>
        public List<double?> _range(List<IErrorBarCartesianOverlayItemView> items)
        {
            var validVaribilitys = new List<IVariability>();

            foreach (var view in items)
            {
                var varibility = view._varibility();

                // Items with no join, items filtered out by detail key or field, and items that
                // are not attached all stay out of the range.
                if (varibility.join != null
                       && !view._filtered
                       && view._attached())
                {
                    validVaribilitys.push(varibility);
                }
            }

            if (validVaribilitys.Count > 0)
            {
                var direction = this._getOption().direction;
                var min = validVaribilitys[0].join;
                var max = validVaribilitys[0].join;

                foreach (var each in validVaribilitys)
                {
                    if (direction != ErrorBarDirection.Minus)
                    {
                        if (!Functions.isNaN(each.plus))
                        {
                            if (each.join != null)
                            {
                                min = Math.min(each.join + each.plus, each.join, min);
                                max = Math.max(each.join + each.plus, each.join, max);
                            }
                        }
                    }

                    if (direction != ErrorBarDirection.Plus)
                    {
                        if (!Functions.isNaN(each.minus))
                        {
                            if (each.join != null)
                            {
                                min = Math.min(each.join - each.minus, each.join, min);
                                max = Math.max(each.join - each.minus, each.join, max);
                            }
                        }
                    }
                }

                return new List<double?> { min, max };
            }

            return null;
        }

        protected readonly TOwnerView _owner;

        /// <summary>
        /// Latest calculator output; it is indexed by position among the extracted points, not by
        /// point view index.
        /// </summary>
        private List<IVariability> _variabilitys;

        protected TOption _getOption()
        {
            return _owner._getOption();
        }

        /// <summary>
        /// The flag comes from `_isPercentage`, so a percentage calculator gets its points
        /// extracted differently.
        /// </summary>
        private IXyPoints _getPoints(bool b)
        {
            return _CartesianPointDataExtractor.extract(this._slice, b, false);
        }

        private bool _isPercentage(IVariabilityCalculator a)
        {
            return a is _PercentageVariability;
        }

        private bool _isValid(IVariabilityCalculator a)
        {
            return a is _CustomErrorBarVariabilityCalculator || a is _FixedVariability;
        }

        public List<IErrorBarCartesianOverlayItemView> _itemViews()
        {
            return this._itemViewList;
        }

        /// <summary>
        /// With no `field` option every series passes; otherwise only series whose value definition
        /// is listed pass, and series without one are rejected.
        /// </summary>
        private bool _filterValueDefinition(ICartesianPointView a)
        {
            var option = (IErrorBarOption)this._getOption();

            if (option.field != null)
            {
                var valueDefinition = a._getCartesianSeriesView().valueDefinition;

                if (valueDefinition != null)
                {
                    return option.field.indexOf(valueDefinition) >= 0;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the option's detail key against the series' detail value, using the detail-key
        /// policy built from the plot's plugins.
        /// </summary>
        private bool _filterCustomDetailKey(ICartesianPointView pointView)
        {
            var option = (IErrorBarOption)this._getOption();
            var plotDefinition = pointView._getPlotDefinition();

            return _BuildInOverlayDetailKeyPolicyBuilderCollection._buildInOverlayDetailKeys()
                ._overlayDetailKey(plotDefinition._plotConfigOption.plugins, plotDefinition._pluginCollection)
                ._containsDetailKey(option.detailKey, pointView._getCartesianSeriesView()._getCartesianSeriesDataModel()._detailValue());
        }

        private bool _filter(ICartesianPointView a)
        {
            return a != null && _filterCustomDetailKey(a) && _filterValueDefinition(a);
        }

        /// <summary>
        /// Does nothing when extraction yields no points, leaving earlier item views as they were;
        /// item views must exist before `_range` or `_bindPointView` can use them.
        /// </summary>
        public void _createOrUpdateItems(IVariabilityCalculator calculator)
        {
            var points = _getPoints(_isPercentage(calculator));

            if (points == null)
            {
                return;
            }

            // Y-related overlays measure variability on y values, others on x values.
            var values = this._owner._isYRelated() ? points.ys : points.xs;

            if (!(calculator is _CustomErrorBarVariabilityCalculator))
            {
                this._variabilitys = calculator._calculate(values);
            }
            else
            {
                this._variabilitys = ((_CustomErrorBarVariabilityCalculator)calculator)._calculateBy(
                    values, points.points, this._owner._getCartesianPlotView());
            }

            // A null result from the calculator also leaves the item views untouched.
            if (this._variabilitys != null)
            {
                var pointViews = this._slice._pointViews();
                // Walks `points.index` in step with the point views. Example: index [0, 2] with
                // three point views gives variability 0 to j=0, an illegal variability to j=1 and
                // variability 1 to j=2.
                double pointIndex = 0;

                for (int j = 0; j < pointViews.Count; j++)
                {
                    var pointView = pointViews[j];

                    IVariability variability;

                    if (j == ArrayExtension.get(points.index, pointIndex)) {
                        variability = ArrayExtension.get(_variabilitys, pointIndex++);
                        this._replaceJoin(calculator, variability, pointView);
                    }
                    else
                    {
                        variability = _Variability._illegal();
                    }

                    // Existing views are updated in place, so item view objects survive repeated
                    // updates; new ones are only appended.
                    if (j >= this._itemViewList.Count || this._itemViewList[j] == null)
                    {
                        this._itemViewList.Add(this._createErrorBarView(calculator, variability, pointView));
                    }
                    else
                    {
                        this._itemViewList[j]._updateData(variability);
                    }

                    // Recomputed on every update, so changing the detail key or field options
                    // takes effect without rebuilding views.
                    this._itemViewList[j]._filtered = !this._filter(pointView);
                }
            }
        }

        /// <summary>
        /// Custom and fixed variabilities are scaled for percentage plots first. Unless the
        /// calculator keeps its own join, the join is then replaced with the point's y or x axis
        /// value.
        /// </summary>
        private void _replaceJoin(IVariabilityCalculator a, IVariability b, ICartesianPointView c)
        {
            if (this._isValid(a))
            {
                this._divideBasePercentageWhenIsPercentage(b, c);
            }

            if (a._replaceJoin())
            {
                return;
            }

            if (this._owner._isYRelated())
            {
                b.join = _CartesianPointDataExtractor.getAxisYValue(c, false, false, false);
            }
            else
            {
                b.join = _CartesianPointDataExtractor.getAxisXValue(c);
            }
        }

        /// <summary>
        /// Only applies to percentage plots with y-related bars. Example: minus 5, plus 10, base 50
        /// becomes minus 0.1, plus 0.2.
        /// </summary>
        private void _divideBasePercentageWhenIsPercentage(IVariability a, ICartesianPointView b)
        {
            var plotView = this._owner._getCartesianPlotView();

            if (plotView._isPercentage() && this._owner._isYRelated())
            {
                var valueWrapper = this._computePercentageBase(b, plotView);

                a.setMinus(a.minus / valueWrapper);
                a.setPlus(a.plus / valueWrapper);
            }
        }

        /// <summary>
        /// Sums the absolute values of every point view sharing this point's x value across all
        /// groups and series. Null and NaN values are skipped. Example: values 20 and -30 at the
        /// same x give a base of 50. A zero base returns 1, so the later division leaves the values
        /// unchanged.
        /// </summary>
        private double _computePercentageBase(ICartesianPointView a, ICartesianPlotView b)
        {
            var valueWrapper = new _PercentageBaseWrapper();
            var axisXValue = _CartesianPointDataExtractor.getAxisXValue(a);

            b._traverseCartesianGroupView<_PercentageBaseWrapper>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<_PercentageBaseWrapper>((seriesView, seriesContext) =>
                {
                    // Uses the overload taking a series view, not the slice extractor.
                    foreach (var pointView in this._getPoints(seriesView))
                    {
                        if (_CartesianPointDataExtractor.getAxisXValue(pointView) == axisXValue)
                        {
                            if (pointView._value() != null)
                            {
                                if (!Functions.isNaN(pointView._value()))
                                {
                                    seriesContext.value += Math.abs(pointView._value());
                                }
                            }
                        }
                    }
                }, groupContext);
            }, valueWrapper);

            if (valueWrapper.value == 0)
            {
                return 1;
            }

            return valueWrapper.value;
        }

        private List<ICartesianPointView> _getPoints(ICartesianSeriesView a)
        {
            return a._getCartesianPointViews();
        }

        /// <summary>
        /// Radial and polygonal axis modes get the radial item view; every other mode gets the xy
        /// item view.
        /// </summary>
        private IErrorBarCartesianOverlayItemView _createErrorBarView(
            IVariabilityCalculator a, IVariability b, ICartesianPointView c)
        {
            switch (this._owner._getCartesianPlotView()._getAxisMode())
            {
                case AxisMode.Radial:
                case AxisMode.Polygonal:
                    return new _ErrorBarRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView>(
                        this._owner, this._overlayGroupView, a, b, c);
                default:
                    return new _ErrorBarXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView>(
                         this._owner, this._overlayGroupView, a, b, c);
            }
        }

        private readonly ICartesianOverlayGroupView _overlayGroupView;

        /// <summary>
        /// Forwards binding to each item view created so far by `_createOrUpdateItems`.
        /// </summary>
        public void _bindPointView()
        {
            foreach (var pointView in _itemViewList)
            {
                pointView._bindPointView();
            }
        }

        /// <summary>
        /// Mutable accumulator passed through the group and series traversals so each series can
        /// add to one shared total.
        /// </summary>
        private sealed class _PercentageBaseWrapper : _TraverseContext
        {
            public double value;
        }
    }
}
