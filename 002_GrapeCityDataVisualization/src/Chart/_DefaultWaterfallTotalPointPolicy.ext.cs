/*
 * Appends total points to waterfall data when showTotal is set. Each call adds one category model
 * and one total dimension value. Then every filtered series of each group with an aggregate y
 * definition gets a total point whose value is the sum of that series' point values. Each total
 * point is pushed into three lists: the group's points, the shared points list and the series'
 * points.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 预设的瀑布总量点策略
    /// </summary>
    public class _DefaultWaterfallTotalPointPolicy
        : IWaterfallTotalPointPolicy
    {
        private readonly bool showTotal;
        private readonly string totalLabel;
        private readonly string totalValueBase = "";

        public _DefaultWaterfallTotalPointPolicy(bool showTotal, string totalLabel)
        {
            this.showTotal = showTotal;
            this.totalLabel = totalLabel;
        }

        public void _addTotalPointDataModel(List<ICartesianGroupData> groups, List<ICartesianPointData> points, IDimension categoryDimension, List<ICategoryDataModel> categoryModels)
        {
            // With showTotal false, all four arguments are left untouched.
            if (!this.showTotal)
            {
                return;
            }

            categoryModels.push(new _CategoryDataModel(totalValueBase, null, null, null, null));

            // One dimension value is created per call and shared by the total points of every
            // group and series.
            var dimensionValue = this._getDimensionOfTotalPoint(categoryDimension);

            foreach (var groupData in groups)
            {
                var yValueDefinition = groupData._yValueDefinition();

                // Groups whose y definition is not aggregate get no total point, though the
                // category model and dimension value are still added.
                if (yValueDefinition is IAggregateValueEncodingDefinition)
                {
                    var aggregateYValueDefinition = yValueDefinition as IAggregateValueEncodingDefinition;
                    var valueFieldName = aggregateYValueDefinition._fieldDefinition._getDataField()._getName();

                    foreach (var seriesData in groupData._getCartesianFilteredSeriesListData())
                    {
                        // Null point values count as 0, e.g. 3, null and 5 give 8; the sum is
                        // taken before the total point is appended, so the total is not counted in
                        // itself.
                        var sum = seriesData._getCartesianPointsData().reduce<double, ICartesianPointData>((accumulator, pointData) => accumulator + (pointData._value() ?? 0), 0d);

                        var detailValues = new _Map<string, DataValueType>();
                        // The key is the aggregate name, defaulting to Sum when none is set, then
                        // a colon and the value field name.
                        detailValues._set(_EnumUtility._toStringFromAggregate(_EnumExtension._toNonNullEnum(aggregateYValueDefinition._aggregate, Aggregate.Sum)) + ":" + valueFieldName, sum);
                       
                        var totalPointModel = new _WaterfallTotalPointDataModel<ICartesianGroupData>(groupData, null, dimensionValue, new _DimensionValue(sum, null, null), seriesData._detailValue(), new Dictionary<string, DataValueType>(), detailValues, this.totalLabel);
                        
                        groupData._getCartesianPointsData().push(totalPointModel);

                        points.push(totalPointModel);

                        seriesData._getCartesianPointsData().push(totalPointModel);
                    }
                }
            }
        }

        private IDimensionValue _getDimensionOfTotalPoint(IDimension dimension)
        {
            DataValueType totalValue = totalValueBase;

            var dimensionValue = new _TotalDimensionValue(totalValue, new List<DataValueType> { totalValue }, this.totalLabel);

            // Passes the count of dimension values present before this one is added.
            dimensionValue._updatevalue(dimension._dimensionValues().Count);

            dimension._addValue(dimensionValue);

            return dimensionValue;
        }
    }
}
