/*
 * Builds range legends, reading the option as a size encoding option. It produces a numeric range
 * legend only when the option resolves to the Range legend type and names a field. That field must
 * also resolve, through the number field builder, to a numeric field definition. Unique is passed
 * as the aggregate fallback. Every other path returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;

    #region 公共类

    /// 类_ItemizedRangeLegendEncodingDefinitionBuilder 定义条件图例
    public class _ItemizedRangeLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder
    {
        #region IEncodingLegendDefinitionBuilder接口实现

        /// <inheritdoc />
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, Options.IEncodingOption option, Options.IConfigPluginOption pluginOption)
        {
            // A null legend type means this option produces no legend, so nothing else is
            // examined.
            var legendType = _legendType(option);
            if (legendType == null)
            {
                return null;
            }
            if (legendType == Options.LegendType.Range)
            {
                // Without a field there is nothing to aggregate, so no legend is built.
                if (option.field != null)
                {
                    // The option is read as a size encoding option for its sort, field, label and
                    // aggregate.
                    var sizeOption = option as Options.ISizeEncodingOption;
                    var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(sizeOption.sort, plotDefinition._dataSchema, sizeOption.field, null);

                    // A null or non-numeric field definition falls through to null instead of
                    // producing a legend.
                    var fieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(sizeOption.field, plotDefinition._dataSchema, sizeOption.label);
                    if (fieldDefinition != null)
                    {
                        if (fieldDefinition is INumberDataFieldDefinition)
                        {
                            // Unique is passed as the fallback for a missing aggregate. The
                            // resulting legend uses Range type with Extent visuals, as fixed by
                            // its constructor.
                            return new _AggregateNumericFieldRangeLegendDefinition(plotDefinition, fieldDefinition as INumberDataFieldDefinition, sizeOption.aggregate._toNonNullEnum(Options.Aggregate.Unique), sortDefinition);
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region 字段

        /// _legendEncodingDefinitionBuilder为常用的条件图例生成器实例
        public static readonly _ItemizedRangeLegendEncodingDefinitionBuilder _legendEncodingDefinitionBuilder = new _ItemizedRangeLegendEncodingDefinitionBuilder();

        #endregion
    }

    #endregion
}
