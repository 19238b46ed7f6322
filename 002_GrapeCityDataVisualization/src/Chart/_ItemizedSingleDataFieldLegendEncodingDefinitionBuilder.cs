/*
 * Builds itemized single-field legends for color, shape and background-color encodings. The public
 * builder checks the legend type and the presence of a field. It then reads sort and aggregate
 * from the matching encoding option and hands off to a shared helper. That helper builds sort and
 * field definitions from the plot's data schema and rejects fields that resolve to a null data
 * field. Any other legend type, or a missing field, gives null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region 公共类

    /// 类_ItemizedSingleDataFieldLegendEncodingDefinitionBuilder 定义条件图例
    public class _ItemizedSingleDataFieldLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder
    {
        #region 方法

        #region 私有方法

        /// <summary>
        /// The sort definition is built first, then the field definition. Note that the aggregate
        /// fallback here is None, unlike the Unique fallback used by the numeric legend builders.
        /// </summary>
        private IEncodingLegendDefinition _createLegendDefinition(IPlotDefinition plotDefinition, Options.LegendType legendType, string fieldName, string label, Options.ISortEncodingOption? sortOption, Options.Aggregate? aggregate)
        {
            var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(sortOption, plotDefinition._dataSchema, fieldName, null);

            var fieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fieldName, plotDefinition._dataSchema, label);
            if (fieldDefinition != null)
            {
                // A field that resolves to a null data field produces no legend rather than an
                // empty one.
                if (fieldDefinition._dataField is INullDataField)
                {
                    return null;
                }
                // A missing aggregate falls back to None.
                return new _ItemizedSingleDataFieldLegendEncodingDefinition(plotDefinition, legendType, fieldDefinition, aggregate._toNonNullEnum(Options.Aggregate.None), sortDefinition);
            }
            return null;
        }

        #endregion

        #endregion

        #region IEncodingLegendDefinitionBuilder接口实现

        /// <inheritdoc />
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, Options.IEncodingOption option, Options.IConfigPluginOption pluginOption)
        {
            // A null legend type ends the build at once. The Value reads below happen only after
            // this check.
            var legendType = _legendType(option);
            if (legendType == null)
            {
                return null;
            }
            // Each branch returns when its field is present, so the helper runs at most once per
            // call.
            if (legendType == Options.LegendType.Color)
            {
                if (option.field != null)
                {
                    var colorOption = option as Options.IColorEncodingOption;
                    return _createLegendDefinition(plotDefinition, legendType.Value, option.field, option.label, colorOption.sort, colorOption.aggregate);
                }
            }
            // The shape branch reads sort and aggregate from the shape encoding option, but
            // otherwise follows the same path as color.
            if (legendType == Options.LegendType.Shape)
            {
                if (option.field != null)
                {
                    var shapeOption = option as Options.IShapeEncodingOption;
                    return _createLegendDefinition(plotDefinition, legendType.Value, option.field, option.label, shapeOption.sort, shapeOption.aggregate);
                }
            }
            // The background-color branch follows the same path, using its own encoding option
            // type.
            if (legendType == Options.LegendType.BackgroundColor)
            {
                if (option.field != null)
                {
                    var backgroundColorOption = option as Options.IBackgroundColorEncodingOption;
                    return _createLegendDefinition(plotDefinition, legendType.Value, option.field, option.label, backgroundColorOption.sort, backgroundColorOption.aggregate);
                }
            }
            // This is reached for any other legend type, or when a matching type has no field.
            return null;
        }

        #endregion

        #region 字段

        /// _legendEncodingDefinitionBuilder为常用的条件图例生成器实例
        public static readonly _ItemizedSingleDataFieldLegendEncodingDefinitionBuilder _legendEncodingDefinitionBuilder = new _ItemizedSingleDataFieldLegendEncodingDefinitionBuilder();

        #endregion
    }

    #endregion
}
