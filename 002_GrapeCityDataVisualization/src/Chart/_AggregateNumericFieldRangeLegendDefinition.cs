/*
 * Fixes a numeric aggregate legend to the Range legend type with Extent visuals. Its data model is
 * always itemized range entries, whatever the legend option says. Merging is limited to numeric
 * aggregate legends of the same Range and Extent kind. Such a legend must also pass the inherited
 * merge rule and use the same aggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region 公共类

    /// 类_AggregateNumericFieldRangeLegendDefinition 定义条件图例
    public class _AggregateNumericFieldRangeLegendDefinition : _AggregateNumericFieldLegendDefinition
    {
        #region 构造函数

        /// 构造<see cref="_AggregateNumericFieldRangeLegendDefinition"/>的实例
        public _AggregateNumericFieldRangeLegendDefinition(IPlotDefinition plotDefinition, INumberDataFieldDefinition fieldDefinition, Options.Aggregate aggregate, ISortDefinition sortDefinition)
            : base(
                plotDefinition,
                Options.LegendType.Range,
                LegendVisualType.Extent,
                fieldDefinition,
                aggregate,
                sortDefinition
            )
        {
        }

        #endregion

        #region 公共接口

        #region ILegendDefinition接口实现

        /// <inheritdoc />
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            // Comparing an instance with itself short-circuits to true before any type or
            // aggregate checks.
            if (this == definition)
            {
                return true;
            }
            // Only numeric aggregate legends of the Range type go further. Legends of any other
            // kind, or of another legend type, return false at the end.
            if (definition is IAggregateNumericFieldLegendDefinition && definition._legendType == Options.LegendType.Range)
            {
                // A Range legend with a visual type other than Extent is refused, even when its
                // aggregate matches.
                if (definition._legendVisualType != LegendVisualType.Extent)
                {
                    return false;
                }
                // The inherited merge rule must also accept the other legend before the aggregates
                // are compared.
                if (definition is IAggregateNumericFieldLegendDefinition && base._canMergeWith(definition))
                {
                    IAggregateNumericFieldLegendDefinition aggregateFieldLegendDefinition = definition as IAggregateNumericFieldLegendDefinition;
                    // Merging requires equal aggregates. For example, a Unique range legend does
                    // not merge with a None range legend.
                    return _aggregate == aggregateFieldLegendDefinition._aggregate;
                }
                return false;
            }
            return false;
        }

        #endregion

        #region IDefinition接口实现

        /// <inheritdoc />
        public override ILegendDataModel _createDataModel()
        {
            // This override replaces the parent's option-driven choice, so ranges and gradient
            // settings no longer affect the model.
            return new _RangeDataPointItemizedLegendDataModel(this);
        }

        #endregion

        #endregion
    }

    #endregion
}
