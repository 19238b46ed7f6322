/*
 * Turns a Parallel plot's encoding options into a _ParallelEncodingsDefinition. The context made
 * by _createEncodingsDefinitionContext is filled by _buildEncodingDefinitions and then read by
 * _createEncodingsDefinition, so the definition is only as complete as the build step left the
 * context. This class adds the Parallel slots (details, category and values) and changes how color
 * and background color are handled. Value options are resolved in a fixed order of preference: a
 * multi-field Parallel value, then a summed aggregate value, then a summed aggregate of the first
 * resolvable field in a Parallel field expression. Each resolver uses the context's data schema to
 * turn field names into field definitions.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Parallel编码定义构建器。
    /// </summary>
    public class _ParallelEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<IParallelEncodingsDefinition, IParallelEncodingsDefinitionContext>
    {
        /// <summary>
        /// 构建编码定义。
        /// </summary>
        /// <param name="plotDefinition">图绘制定义。</param>
        /// <param name="option">绘制编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition, IPlotEncodingsOption option, IParallelEncodingsDefinitionContext context)
        {
            // Each detail option is mapped through _createDetailEncodingDefinition. The three
            // Parallel slots are filled before the base call, which handles the remaining
            // encodings of the context.
            context._detailEncodingDefinitions = this._createEncodingDefinitions<IDetailEncodingOption, ISingleFieldDetailEncodingDefinition>(option.details, context, (a, b) => this._createDetailEncodingDefinition(a, b));

            // A missing category option leaves the category null rather than failing. A present
            // option may still yield null if its field is empty or unknown.
            context._categoryEncodingDefinition = option.category == null ? null : this._createCategoryEncodingDefinition(option.category, context);

            // Null value options become an empty list, so this path never leaves a null value list
            // in the context.
            context._valueEncodingDefinitions = option.values != null ? this._createValueEncodingDefinitions(option.values, context) : new List<IValueEncodingDefinition>();

            base._buildEncodingDefinitions(plotDefinition, option, context);
        }

        /// <summary>
        /// 创建Parallel编码定义上下文。
        /// </summary>
        /// <param name="plotDefinition">图绘制定义。</param>
        /// <returns>Parallel编码定义上下文。</returns>
        protected override IParallelEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            return new _ParallelEncodingsDefinitionContext(plotDefinition);
        }

        /// <summary>
        /// 创建Parallel编码定义。
        /// </summary>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>Parallel编码定义。</returns>
        protected override IParallelEncodingsDefinition _createEncodingsDefinition(IParallelEncodingsDefinitionContext context)
        {
            return new _ParallelEncodingsDefinition(
                context._plotDefinition,
                context._categoryEncodingDefinition,
                context._detailEncodingDefinitions,
                context._valueEncodingDefinitions,
                context._colorEncodingDefinition,
                context._shapeEncodingDefinition,
                context._sizeEncodingDefinition,
                context._backgroundColorEncodingDefinition,
                context._lightnessEncodingDefinition,
                context._textEncodingDefinitions,
                context._tooltipEncodingDefinitions,
                context._extendEncodingDefinitions,
                context._filterEncodingDefinition);
        }

        /// <summary>
        /// 创建值编码定义。
        /// </summary>
        /// <param name="encodingOptions">值编码选项集合。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>值编码定义集合。</returns>
        protected List<IValueEncodingDefinition> _createValueEncodingDefinitions(List<IValueEncodingOption> encodingOptions, IParallelEncodingsDefinitionContext context)
        {
            // Options are resolved in one of two modes. If the first option alone forms a Parallel
            // value (two or more resolvable fields), that single definition is the whole result
            // and any further options are ignored. Otherwise each option is resolved on its own
            // and those that resolve to null are dropped. For example, with options A and B where
            // only B resolves, the result is a one-item list.
            var result = new List<IValueEncodingDefinition>();

            // An empty option list returns an empty result without touching the schema.
            if (encodingOptions.Count > 0)
            {
                var parallelValueEncodingDefinition = this._createParallelValueEncodingDefinition(encodingOptions.get(0), context._dataSchema);
                if (parallelValueEncodingDefinition != null)
                {
                    result.push(parallelValueEncodingDefinition);
                    return result;
                }

                foreach (var option in encodingOptions)
                {
                    var valueEncodingOption = this._createValueEncodingDefinition(option, context);
                    if (valueEncodingOption != null)
                        result.push(valueEncodingOption);
                }
            }
            return result;
        }

        /// <summary>
        /// 创建类别编码定义。
        /// </summary>
        /// <param name="option">类别编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>类别编码定义。</returns>
        protected ISingleFieldCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            return this._createSingleFieldParallelCategoryEncodingDefinition(option, context._dataSchema);
        }

        /// <summary>
        /// 创建值编码定义。
        /// </summary>
        /// <param name="option">值编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>值编码定义。</returns>
        protected virtual IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            // Returns null unless the plot is a Parallel plot whose config option carries a
            // parallel setting, so the same options produce no value encodings on any other plot.
            if (option == null)
                return null;

            var plotDefinition = context._plotDefinition;
            if (!(plotDefinition is IParallelPlotDefinition))
                return null;
            var parallelPlotDefinition = plotDefinition as IParallelPlotDefinition;

            if (parallelPlotDefinition._getParallelPlotConfigOption() != null && parallelPlotDefinition._getParallelPlotConfigOption().parallel != null)
            {
                // Tried first: two or more resolvable fields in the expression give one Parallel
                // value over all of them.
                IValueEncodingDefinition valueEncodingDefinition = this._createParallelValueEncodingDefinition(option, context._dataSchema);
                if (valueEncodingDefinition != null)
                    return valueEncodingDefinition;

                // Falls back to a plain aggregate value, summing when the option names no
                // aggregate.
                valueEncodingDefinition = this._createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Sum, false);
                if (valueEncodingDefinition != null)
                    return valueEncodingDefinition;

                // Last resort: the first resolvable field named in the Parallel field expression
                // becomes a summed aggregate value.
                valueEncodingDefinition = this._createAggregateValueEncodingDefinitionFromParallelField(option, context._dataSchema, Aggregate.Sum);
                if (valueEncodingDefinition != null)
                    return valueEncodingDefinition;
            }

            return null;
        }

        /// <summary>
        /// 创建细节编码定义。
        /// </summary>
        /// <param name="option">细节编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>细节编码定义。</returns>
        protected ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            return this._createSingleFieldDetailEncodingDefinition(option, context._dataSchema);
        }

        /// <summary>
        /// 创建颜色编码定义。
        /// </summary>
        /// <param name="option">颜色编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>颜色编码定义。</returns>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            // When the base yields no color encoding, a built-in color legend tied to the plot is
            // used instead, so this override never returns null.
            var result = base._createColorEncodingDefinition(option, context);
            if (result == null)
            {
                IEncodingLegendDefinition buildInColorLegendDefinition = new _BuildInColorLegendDefinition(context._plotDefinition);
                return buildInColorLegendDefinition;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 创建背景颜色编码定义。
        /// </summary>
        /// <param name="option">背景颜色编码选项。</param>
        /// <param name="context">Parallel编码定义上下文。</param>
        /// <returns>背景颜色编码定义。</returns>
        protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            // Parallel plots ignore any background color option; the definition always receives
            // null for this slot.
            return null;
        }

        /// <summary>
        /// 创建单个字段Parallel分类编码定义。
        /// </summary>
        /// <param name="option">单个字段分类编码选项。</param>
        /// <param name="dataSchema">配置项要素。</param>
        /// <returns>单个字段Parallel分类编码定义。</returns>
        protected ISingleFieldCategoryEncodingDefinition _createSingleFieldParallelCategoryEncodingDefinition(ICategoryEncodingOption option, IDataSchema dataSchema)
        {
            // A null or empty field name yields no category.
            if (option.field == null || option.field.Length == 0)
                return null;

            // The option's label is attached to the field definition. A field that cannot be
            // resolved makes the whole result null.
            var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(option.field, dataSchema, option.label);
            if (fieldDefinition != null)
            {
                IFilterDefinition filterDefinition = null;

                if (option.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, dataSchema);
                }

                // The sort is built against the category's own data field and passes no aggregate.
                var sortDefinition = _DataUtility._buildSortDefinition(option.sort, dataSchema, fieldDefinition._getDataField(), null);

                return new _SingleFieldCategoryEncodingDefinition(fieldDefinition, option.excludeNulls, filterDefinition, sortDefinition);
            }

            return null;
        }

        /// <summary>
        /// 创建Parallel值编码定义。
        /// </summary>
        /// <param name="option">Parallel值编码选项。</param>
        /// <param name="dataSchema">配置的要素</param>
        /// <returns>Parallel值编码定义。</returns>
        protected IParallelValueEncodingDefinition _createParallelValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
        {
            // Only multi-field options can form a Parallel value; any other option type returns
            // null.
            if (option is IFieldsValueEncodingOption)
            {
                var valueEncodingOption = option as IFieldsValueEncodingOption;

                var fieldNames = _EncodingUtility._decodeFieldNameWithFromatExpressionFromParallelFieldExpression(valueEncodingOption.field);
                var labelText = valueEncodingOption.label;

                // Labels are split on newlines and matched to field names by position, so the i-th
                // label goes with the i-th decoded name, and names beyond the label count get no
                // label. An unresolvable name still uses up its label: with names a, x and b,
                // labels La, Lx and Lb, and x unknown, field b keeps Lb.
                var labels = labelText == null ? new List<string>() : _EscapedCharacterStringUtility._split(labelText, "\n");
                var fieldDefinitions = new List<IDataFieldDefinition>();

                for (var i = 0; i < fieldNames.Count; i++)
                {
                    var labelText2 = i < labels.Count ? labels.get(i) : null;
                    var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(fieldNames.get(i), dataSchema, labelText2);
                    if (fieldDefinition != null)
                        fieldDefinitions.push(fieldDefinition);
                }

                // One filter, built from the option, applies to the whole Parallel value rather
                // than to each field.
                IFilterDefinition filterDefinition = null;

                if (valueEncodingOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(valueEncodingOption.filter, dataSchema);
                }

                // Fewer than two resolved fields return null, so callers fall back to single-field
                // handling. For example, with names a and x where only a resolves, one field
                // results and no Parallel value is built.
                if (fieldDefinitions.Count > 1)
                {
                    // The raw label text is kept as given. When it is null, the definition derives
                    // its label from the field labels.
                    var result = new _ParallelValueEncodingDefinition(fieldDefinitions, valueEncodingOption.excludeNulls, filterDefinition, labelText);
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// 从Parallel字段表达式中创建聚合值编码定义。
        /// </summary>
        /// <param name="option">值编码选项。</param>
        /// <param name="dataSchema">要素配置项。</param>
        /// <param name="defaultAggregate">默认聚合。</param>
        /// <returns>聚合值编码定义。</returns>
        protected IAggregateValueEncodingDefinition _createAggregateValueEncodingDefinitionFromParallelField(IValueEncodingOption option, IDataSchema dataSchema, Aggregate? defaultAggregate)
        {
            // Builds an aggregate over only the first field in the expression that resolves. Once
            // one field succeeds, the later fields are not examined.
            if (option is IFieldsValueEncodingOption)
            {
                var valueEncodingOption = option as IFieldsValueEncodingOption;

                var sortEncodingOption = valueEncodingOption.sort;
                var fieldNames = _EncodingUtility._decodeFieldNameWithFromatExpressionFromParallelFieldExpression(valueEncodingOption.field);
                var labelText = valueEncodingOption.label;

                var labels = labelText == null ? new List<string>() : labelText.split("\n");
                for (var i = 0; i < fieldNames.Count; i++)
                {
                    var labelText2 = i < labels.Count ? labels.get(i) : null;
                    var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(fieldNames.get(i), dataSchema, labelText2);

                    if (fieldDefinition != null)
                    {
                        // The option's own aggregate takes precedence over the default. With no
                        // aggregate on the option and a default of Sum, the value is summed.
                        var aggregate = valueEncodingOption.aggregate != null ? valueEncodingOption.aggregate : defaultAggregate;
                        // Only the first sort option is used. It is built for the schema's data
                        // field of this name, using the chosen aggregate.
                        var sortDefinition = sortEncodingOption != null && sortEncodingOption.Count > 0 ? _DataUtility._buildSortDefinition(sortEncodingOption.get(0), dataSchema, dataSchema._getDataField(fieldNames.get(i)), aggregate) : null;
                        var filterDefinition = valueEncodingOption.filter != null ? _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(valueEncodingOption.filter, dataSchema) : null;

                        var valueEncodingDefinition = new _AggregateValueEncodingDefinition(fieldDefinition, aggregate, valueEncodingOption.excludeNulls, filterDefinition, sortDefinition);

                        return valueEncodingDefinition;
                    }
                }
            }

            return null;
        }
    }
}
