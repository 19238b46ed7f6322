/*
 * Appends a total category, and a total point per series, to waterfall data. When enabled,
 * _addTotalPointDataModel first adds the total category model and a total dimension value placed
 * after the existing category values. Then, for each group whose y encoding is an aggregate, it
 * sums each filtered series' point values and pushes one total point into the shared, group and
 * series point lists. With showTotal false nothing is changed.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultWaterfallTotalPointPolicy : IWaterfallTotalPointPolicy
    {
        private readonly bool _showTotal;
        private readonly string _totalLabel;
        /// <summary>
        /// Category key for the total, taken from TranslateString.Total and used both as the
        /// category model value and as the dimension value.
        /// </summary>
        private readonly string _totalDimensionName = TranslateString.Total;

        public _DefaultWaterfallTotalPointPolicy(bool showTotal, string totalLabel)
        {
            this._showTotal = showTotal;
            this._totalLabel = totalLabel;
        }

        public void _addTotalPointDataModel(List<ICartesianGroupData> groups, List<ICartesianPointData> points,
            IDimension categoryDimension, List<ICategoryDataModel> categoryModels)
        {
            if (this._showTotal == false)
            {
                return;
            }

            // Added once per call, before any group is checked, so the category exists even when
            // no group has an aggregate y encoding.
            categoryModels.push(new _CategoryDataModel((DataValueType)this._totalDimensionName, null, null, null, null));

            var totalDimensionValue = this._getTotalDimensionValue(categoryDimension);

            foreach (var groupData in groups)
            {
                var groupDataYDefinition = groupData._yValueDefinition();
                if (groupDataYDefinition is IAggregateValueEncodingDefinition)
                {
                    var yDefinition = groupDataYDefinition as IAggregateValueEncodingDefinition;
                    var fieldName = yDefinition._fieldDefinition._getDataField()._getName();
                    foreach (var seriesData in groupData._getCartesianFilteredSeriesListData())
                    {
                        // Null point values count as 0, so for values 2, null and 5 the total is
                        // 7.
                        var total = seriesData._getCartesianPointsData().reduce<double, ICartesianPointData>((sum, point) => sum + (point._value() ?? 0), 0d);

                        // The detail key is the aggregate name, an opening parenthesis and the
                        // field name, with Aggregate.Sum passed as the fallback for _aggregate.
                        var detailValues = new _Map<string, DataValueType>();
                        detailValues._set(
                            _EnumUtility._toStringFromAggregate(_EnumExtension._toNonNullEnum(yDefinition._aggregate, Aggregate.Sum))
                            + "(" + fieldName,
                            (DataValueType)total);

                        var pointDataModel = new _WaterfallTotalPointDataModel<ICartesianGroupData>(
                            groupData,
                            null,
                            totalDimensionValue,
                            new _DimensionValue((DataValueType)total, null, null),
                            seriesData._detailValue(),
                            new System.Collections.Generic.Dictionary<string, DataValueType>(),
                            detailValues,
                            _totalLabel);

                        // Pushed into all three lists so the total is found whether points are
                        // read globally, per group or per series.
                        points.push(pointDataModel);
                        groupData._getCartesianPointsData().push(pointDataModel);
                        seriesData._getCartesianPointsData().push(pointDataModel);
                    }
                }
            }
        }

        private IDimensionValue _getTotalDimensionValue(IDimension categoryDimension)
        {
            var totalDimensionValue = new _TotalDimensionValue((DataValueType)_totalDimensionName, new List<DataValueType>() { (DataValueType)_totalDimensionName }, _totalLabel);
            // The value is the count of category values before the total is added, which equals
            // the next position; with 4 existing categories it gets 4.
            totalDimensionValue._updatevalue((double)categoryDimension._dimensionValues().Count);
            categoryDimension._addValue(totalDimensionValue);
            return totalDimensionValue;
        }
    }
}
