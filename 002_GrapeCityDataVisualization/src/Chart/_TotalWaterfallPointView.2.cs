/*
 * Marks a plain waterfall bar point as a total. Its waterfall type always reads "Total", even if a
 * rule action stored something else in the inherited field. The x-field and category-field lookups
 * switch on the first name of the property path. "value" is answered by the base class, "label" by
 * the total label of IWaterfallTotalPointDataModel data, and unknown names by null. This lets a
 * total bar show its own label text while its value still comes from the normal field lookup.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TotalWaterfallPointView<TDefinition, TOwnerView, TData> : _WaterfallPointView<TDefinition, TOwnerView, TData>
        where TDefinition : class, IWaterfallPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        public _TotalWaterfallPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index, pointViewLayout)
        {
        }

        public override string _getWaterfallPointType()
        {
            return "Total";
        }

        protected override IValue _getXFieldProperty(List<string> propertyArray)
        {
            string fieldName = ArrayExtension.get(propertyArray, 0);
            if (fieldName == "value")
            {
                return base._getXFieldProperty(propertyArray);
            }
            else if (fieldName == "label")
            {
                return this._getBarCategoryFieldProperty(propertyArray);
            }
            return default;
        }

        protected override IValue _getCategoryFieldProperty(List<string> propertyArray, double? index)
        {
            string fieldName = ArrayExtension.get(propertyArray, 0);
            if (fieldName == "value")
            {
                // The index argument is dropped and 0 is used, so the category value of a total
                // point always comes from index 0.
                return base._getCategoryFieldProperty(propertyArray, 0);
            }
            else if (fieldName == "label")
            {
                return this._getBarCategoryFieldProperty(propertyArray);
            }
            return default;
        }

        private IValue _getBarCategoryFieldProperty(List<string> propertyArray)
        {
            var p = this._data;
            if (p != null && p is IWaterfallTotalPointDataModel)
            {
                var l = (p as IWaterfallTotalPointDataModel)._getTotalLabel();
                if (l != null)
                {
                    // A null total label, or data that is not a total-point model, yields null
                    // instead of a formatted value.
                    return new _DataValueInfo((DataValueType)l, this._getCartesianPlotView()._stringFormatting());
                }
            }
            return default;
        }
    }
}
