/*
 * Sorts the visible series of a cartesian plot into layout groups and computes each point's
 * stacked or percentage display values. _layoutGroup builds the groups fresh on every call. Series
 * share a group when their y value definition, detail definition and group view are the same.
 * _layout clears each point's layout, then stacks a group whose detail definition groups by Stack,
 * or hands it to _cluster otherwise. _percentagewise reads the display values and previous values
 * that stacking writes, so it rescales the results of an earlier _layout. buildPlotLayout and
 * queryInterface hand out this same object as the layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotLayout : ICartesianPlotLayout, IQueryInterface, ICartesianPlotLayoutBuilder
    {
        /// <summary>
        /// Walks every group view and every series view in it, skipping filtered series, and
        /// returns the groups in the order their first series was met.
        /// </summary>
        private List<CartesianLayoutGroup> _layoutGroup(ICartesianPlotView plotView)
        {
            List<CartesianLayoutGroup> infos = new List<CartesianLayoutGroup>();
            plotView._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) =>
                {
                    if (!seriesView._isFiltered())
                    {
                        IValueEncodingDefinition yValueDefinition = seriesView._getCartesianSeriesDataModel()._getCartesianGroupData()._yValueDefinition();
                        IDetailValue detailValue = seriesView._getCartesianSeriesDataModel()._detailValue();
                        // A series without a detail value gets a null detail definition, so all
                        // such series in a group view that share a y definition form one group.
                        ISingleFieldDetailEncodingDefinition detailDefinition = detailValue != null ? detailValue._definition() : null;
                        List<CartesianLayoutGroup> infosFiltered = TypeScript.ArrayExtension.filter<CartesianLayoutGroup>(infos, (item) =>
                        {
                            // These are reference comparisons on interface types, so two distinct
                            // but equal definitions make separate groups.
                            return item.ValueDefinition == yValueDefinition && item.DetailDefinition == detailDefinition && item.GroupView == groupView;
                        });
                        CartesianLayoutGroup info;
                        // A key is added only when no match exists, so at most one group matches
                        // and index 0 is that group.
                        if (infosFiltered.Count == 0)
                        {
                            List<ICartesianSeriesView> seriesViews = new List<ICartesianSeriesView>();
                            info = new CartesianLayoutGroup(yValueDefinition, detailDefinition, seriesViews, groupView);
                            TypeScript.ArrayExtension.push<CartesianLayoutGroup>(infos, new CartesianLayoutGroup[] { info });
                        }
                        else
                        {
                            info = TypeScript.ArrayExtension.@get<CartesianLayoutGroup>(infosFiltered, 0);
                        }
                        TypeScript.ArrayExtension.push<ICartesianSeriesView>(info.SeriesViews, new ICartesianSeriesView[] { seriesView });
                    }
                }, null);
            }, null);
            return infos;
        }

        public virtual void _layout(ICartesianPlotView plotView)
        {
            foreach (CartesianLayoutGroup item in this._layoutGroup(plotView))
            {
                foreach (ICartesianSeriesView seriesView in item.SeriesViews)
                {
                    foreach (ICartesianPointView pointView in seriesView._getCartesianPointViews())
                    {
                        // Every point in the group is reset before any stacking, so totals from an
                        // earlier layout do not carry into this one.
                        pointView._resetLayout();
                    }
                }
                // Only a non-null detail definition whose _group is Stack is stacked; a group with
                // no detail definition always goes to _cluster.
                if (item.DetailDefinition != null && item.DetailDefinition._group == Group.Stack)
                {
                    this._stack(item.SeriesViews, "stack", "");
                    continue;
                }
                this._cluster(item.SeriesViews, "cluster", "");
            }
        }

        protected virtual void _cluster(List<ICartesianSeriesView> seriesViews, string cluster, string previous)
        {
        }

        /// <summary>
        /// Keeps a running total per x-value index across the series in list order, so later series
        /// sit on top of earlier ones. Example: values 3, null and 5 at index 2 give
        /// previous/display pairs of (null, 3), (3, 3) and (3, 8).
        /// </summary>
        protected virtual void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            _Map<double?, double?> displayValueMap = new _Map<double?, double?>();
            foreach (ICartesianSeriesView seriesView in seriesViews)
            {
                foreach (ICartesianPointView pointView in seriesView._filterPointViews())
                {
                    double? index = pointView._getXValueIndex();
                    // The first point at an index finds no total yet, so its previous stays null.
                    double? previousDisplayValue = displayValueMap._get(index);
                    double? value = pointView._value();
                    if (!value.HasValue)
                    {
                        // A missing value counts as 0, so the point still takes the current total
                        // and later series keep stacking on it.
                        value = 0;
                    }
                    if (pointView._isRangePointView())
                    {
                        // A range point at the start of a stack gets a previous of 0 instead of
                        // null.
                        if (!previousDisplayValue.HasValue)
                        {
                            previousDisplayValue = 0;
                        }
                    }
                    pointView._setPreviousDisplayValue(previousDisplayValue);
                    // The first point at an index seeds the total with its own value; later points
                    // add to it.
                    if (!displayValueMap._get(index).HasValue)
                    {
                        displayValueMap._set(index, value);
                    }
                    else
                    {
                        displayValueMap._set(index, displayValueMap._get(index).Value + value.Value);
                    }
                    pointView._setDisplayValue(displayValueMap._get(index));
                }
            }
        }

        public void _percentagewise(ICartesianPlotView plotView)
        {
            foreach (CartesianLayoutGroup item in this._layoutGroup(plotView))
            {
                this._percentage(item.SeriesViews, "percentage", "");
            }
        }

        /// <summary>
        /// In the first pass, sums per x index the absolute span of each point, which is display
        /// minus previous. In the second pass, divides display and previous by that sum. Example:
        /// stacked points (null, 3) and (3, 8) have spans 3 and 5, so the base is 8. The first
        /// point becomes display 0.375 with its previous left unset. The second becomes previous
        /// 0.375 and display 1.
        /// </summary>
        protected virtual void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            _Map<double?, double?> bases = new _Map<double?, double?>();
            foreach (ICartesianSeriesView seriesView in seriesViews)
            {
                foreach (ICartesianPointView pointView in seriesView._filterPointViews())
                {
                    double? index = pointView._getXValueIndex();
                    double currentValue = 0;
                    double previousValue = 0;
                    INumberStackValue displayValue = pointView._getDisplayValue();
                    if (displayValue != null)
                    {
                        if (displayValue.value.HasValue)
                        {
                            currentValue = (double)displayValue.value.Value;
                        }
                        if (displayValue.previous.HasValue)
                        {
                            previousValue = (double)displayValue.previous.Value;
                        }
                    }
                    // Taking the absolute value keeps negative spans from cancelling positive
                    // ones, so the base is the total height of the stack.
                    double deltaValue = TypeScript.Math.abs(currentValue - previousValue);
                    double? baseValue = bases._get(index);
                    bases._set(index, baseValue.HasValue ? baseValue.Value + deltaValue : deltaValue);
                }
            }
            foreach (ICartesianSeriesView seriesView in seriesViews)
            {
                foreach (ICartesianPointView pointView in seriesView._filterPointViews())
                {
                    double? index = pointView._getXValueIndex();
                    double? baseValue = bases._get(index);
                    // An index whose base is missing or zero keeps its values unchanged, which
                    // avoids dividing by zero.
                    if (baseValue.HasValue && baseValue.Value != 0)
                    {
                        double currentValue = 0;
                        double previousValue = 0;
                        INumberStackValue displayValue = pointView._getDisplayValue();
                        if (displayValue != null)
                        {
                            if (displayValue.value.HasValue)
                            {
                                currentValue = (double)displayValue.value.Value;
                            }
                            if (displayValue.previous.HasValue)
                            {
                                previousValue = (double)displayValue.previous.Value;
                                // Only an existing previous value is rescaled; a null previous
                                // stays null.
                                pointView._setPreviousDisplayValue(previousValue / baseValue.Value);
                            }
                        }
                        pointView._setDisplayValue(currentValue / baseValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns this object as the layout for any non-null plot view, and null otherwise; the
        /// plugin options are not read.
        /// </summary>
        public virtual ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
        {
            if (plotView != null)
            {
                return this;
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only these two interface names resolve to this object; every other name gets null.
            if (name == "ICartesianPlotLayout" || name == "ICartesianPlotLayoutBuilder")
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// One layout group. The three definition properties form its key, and SeriesViews grows as
    /// _layoutGroup adds matching series.
    /// </summary>
    internal class CartesianLayoutGroup
    {
        public CartesianLayoutGroup(IValueEncodingDefinition valueDefinition, ISingleFieldDetailEncodingDefinition detailDefinition, List<ICartesianSeriesView> seriesViews, ICartesianGroupView groupView)
        {
            this.ValueDefinition = valueDefinition;
            this.DetailDefinition = detailDefinition;
            this.SeriesViews = seriesViews;
            this.GroupView = groupView;
        }

        public IValueEncodingDefinition ValueDefinition { get; set; }

        public ISingleFieldDetailEncodingDefinition DetailDefinition { get; set; }

        public List<ICartesianSeriesView> SeriesViews { get; set; }

        public ICartesianGroupView GroupView { get; set; }
    }
}
