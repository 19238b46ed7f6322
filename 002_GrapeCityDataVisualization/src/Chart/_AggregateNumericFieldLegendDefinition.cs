/*
 * Decides which legend data model a numeric aggregate legend produces, based on the legend option
 * that the inherited lookup resolves. An option with ranges set gives itemized range entries.
 * Otherwise, an option whose gradient is disabled gives itemized value entries. Every other case
 * falls through to a linear color model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region 公共类

    /// 类_AggregateNumericFieldLegendDefinition 定义条件图例
    public class _AggregateNumericFieldLegendDefinition : _BaseAggregateFieldLegendDefinition<INumberDataFieldDefinition>, IAggregateNumericFieldLegendDefinition
    {
        #region 构造函数

        /// 构造<see cref="_AggregateNumericFieldLegendDefinition"/>的实例
        public _AggregateNumericFieldLegendDefinition(IPlotDefinition plotDefinition, Options.LegendType type, LegendVisualType legendVisualType, INumberDataFieldDefinition fieldDefinition, Options.Aggregate aggregate, ISortDefinition sortDefinition)
            : base(
                plotDefinition,
                type,
                legendVisualType,
                fieldDefinition,
                aggregate,
                sortDefinition
            )
        {
        }

        #endregion

        #region 方法

        #region 公共方法

        /// <inheritdoc />
        public INumberDataFieldDefinition _getNumericFieldDefinition()
        {
            // The generic base already types the stored field definition as numeric, so it is
            // returned without a cast.
            return _dataFieldDefinition;
        }

        /// <inheritdoc />
        public override ILegendDataModel _createDataModel()
        {
            var legendOption = _getLegendOption();
            if (legendOption != null)
            {
                // Ranges are checked first, so an option with ranges set yields range items even
                // when its gradient is also disabled.
                if (legendOption.ranges != null)
                {
                    return new _RangeDataPointItemizedLegendDataModel(this);
                }
            }

            if (legendOption != null)
            {
                if (!legendOption.gradient.enabled)
                {
                    return new _ValueDataPointItemizedLegendDataModel(this);
                }
            }
            // This is reached when no option is found, or when the option has no ranges and its
            // gradient is enabled.
            return new _ColorLinearPointLegendDataModel(this);
        }

        #endregion

        #endregion
    }

    #endregion
}
