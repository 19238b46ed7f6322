/*
 * Builds color legends for numeric fields. The option must resolve to the Color legend type and
 * name a field that the number field builder turns into a numeric field definition. Only then is a
 * numeric aggregate legend returned, with Color visuals and Unique as the aggregate fallback. That
 * legend picks its data model from the legend option when the model is created. Otherwise the
 * result is null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region 公共类

    /// 类_NumbericLegendEncodingDefinitionBuilder 定义条件图例
    public class _NumbericLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder
    {
        #region IEncodingLegendDefinitionBuilder接口实现

        /// <inheritdoc />
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, Options.IEncodingOption option, Options.IConfigPluginOption pluginOption)
        {
            var legendType = _legendType(option);
            if (legendType == null)
            {
                return null;
            }
            // Only the Color legend type is handled, and every other type returns null.
            if (legendType == Options.LegendType.Color)
            {
                if (option.field != null)
                {
                    var colorOption = option as Options.IColorEncodingOption;
                    var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(colorOption.sort, plotDefinition._dataSchema, colorOption.field, null);

                    // The number field builder is used, so only fields it resolves to a numeric
                    // definition reach the legend.
                    var fieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(colorOption.field, plotDefinition._dataSchema, colorOption.label);
                    if (fieldDefinition != null)
                    {
                        if (fieldDefinition is INumberDataFieldDefinition)
                        {
                            // Unique is the aggregate fallback. The sort definition built above
                            // from the color option's sort and field is passed along.
                            return new _AggregateNumericFieldLegendDefinition(plotDefinition, legendType.Value, LegendVisualType.Color, fieldDefinition as INumberDataFieldDefinition, colorOption.aggregate._toNonNullEnum(Options.Aggregate.Unique), sortDefinition);
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region 字段

        /// _legendEncodingDefinitionBuilder为常用的条件图例生成器实例
        public static readonly _NumbericLegendEncodingDefinitionBuilder _legendEncodingDefinitionBuilder = new _NumbericLegendEncodingDefinitionBuilder();

        #endregion
    }

    #endregion
}
