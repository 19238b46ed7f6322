/*
 * Turns encoding option values into definition objects resolved against a data schema.
 * _buildSortDefinition maps a sort option to null, a direction-only sort, or a field sort whose
 * aggregate falls back to Sum. Field expressions pass through the private generic
 * _buildDataFieldDefinition. It splits on '#', looks up the first part as a trimmed, normalized
 * field name and joins the rest as a format. It then hands the result to a delegate that picks the
 * concrete definition by field type. The hierarchical builder runs this for each level, pairs
 * labels by position and drops levels that do not resolve.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 编码工具类
    /// </summary>
    public class _EncodingUtility
    {
        /// <summary>
        /// 根据排序选项构建排序定义。不支持层级排序。
        /// </summary>
        /// <param name="option">排序选项</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="baseField">基础字段名</param>
        /// <param name="baseAggregate">基础聚合方式</param>
        /// <returns>排序定义</returns>
        public static ISortDefinition _buildSortDefinition(ISortEncodingOption option, IDataSchema dataSchema, string baseField = null, Aggregate? baseAggregate = null)
        {
            // A missing option means no sorting at all.
            if (option == null)
            {
                return null;
            }
            // An explicit None order is treated the same as having no option.
            if(option.order == OrderType.None)
            {
                return null;
            }

            // With neither a field nor an aggregate, baseField and baseAggregate are ignored and
            // only the direction is kept; for example, order Descending gives
            // _SortDefinition(false).
            if (option.field == null && option.aggregate == null)
            {
                return new _SortDefinition(option.order == OrderType.Ascending);
            }
            // The option's own field wins, and baseField is used only when the option gives just
            // an aggregate; for example, {aggregate: Max} with baseField "Sales" sorts on Sales by
            // Max.
            var field = option.field != null ? option.field : baseField;
            // No field from either source yields null, even when an aggregate was given.
            if (field == null)
            {
                return null;
            }
            // The name goes to the schema as is, without the trim and normalize steps that the
            // private _getDataField helper applies.
            var dataField = dataSchema._getDataField(field);
            if (dataField == null)
            {
                // A field name that the schema does not know yields null rather than an error.
                return null;
            }
            // The aggregate is taken from the option first, then from baseAggregate, then Sum when
            // both are null; the direction is ascending only for Ascending, so every other
            // non-None order sorts descending.
            var aggregate = _EnumExtension._toNonNullEnum(option.aggregate != null ? option.aggregate.Value : baseAggregate, Options.Aggregate.Sum);
            return new _FieldSortDefinition(dataField, option.order == OrderType.Ascending, aggregate);
        }

        /// <summary>
        /// 构建分层数据字段定义
        /// </summary>
        /// <param name="encodingOption">编码选项</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <returns>分层数据字段定义</returns>
        public static List<IDataFieldDefinition> _buildHierarchicalDataFieldDefinitions(IEncodingOption encodingOption, IDataSchema dataSchema)
        {
            // This overload always reverses the result and takes the field and label from the
            // option.
            return _buildHierarchicalDataFieldDefinitions(encodingOption.field, encodingOption.label, dataSchema, true);
        }

        /// <summary>
        /// 构建分层数据字段定义
        /// </summary>
        /// <param name="field">分层字段表达式</param>
        /// <param name="label">显示文本</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="reverse">是否反转结果顺序</param>
        /// <returns>分层数据字段定义</returns>
        public static List<IDataFieldDefinition> _buildHierarchicalDataFieldDefinitions(string field, string label, IDataSchema dataSchema, bool reverse)
        {
            // With a null field the method returns this empty list, never null.
            var defs = new List<IDataFieldDefinition>();
            if (field != null)
            {
                var fieldDefs = _DataFieldDefinitionUtility._decodeFromHierarchicalFieldExpression(field);

                // Labels are split with a plain comma split, and label i is paired with level i by
                // position.
                var labelDefs = label != null ? label.split(",") : new List<string>();

                var n = fieldDefs.Count;

                for (var i = 0; i < n; ++i)
                {
                    // A level with no matching label gets null and surplus labels are ignored; for
                    // example, levels A, B, C with label "X,Y" give C a null label.
                    var def = _buildDataFieldDefinition(fieldDefs.get(i), dataSchema, i < labelDefs.Count ? labelDefs.get(i) : null);

                    // Levels that do not resolve are dropped, so the result can be shorter than
                    // fieldDefs, while labels stay tied to the original index and not to the
                    // output position.
                    if (def != null)
                    {
                        defs.push(def);
                    }
                }
                // Reversal happens after the filtering; for example, resolved levels A, B, C come
                // back as C, B, A.
                if (reverse)
                {
                    defs.reverse();
                }
            }
            return defs;
        }

        /// <summary>
        /// 将字段列表表达式按分隔符“;”拆分为带格式的字段名列表，并支持对分隔符进行转义。
        /// </summary>
        /// <param name="expression">字段列表表达式</param>
        /// <returns>带格式的字段名列表</returns>
        public static List<string> _decodeFieldNameWithFromatExpressionFromFieldListExpression(string expression)
        {
            // A null expression gives an empty list so callers can iterate without a null check.
            if (expression == null)
            {
                return new List<string>();
            }
            // The ';' separator is split by the escape-aware utility, so an escaped ';' stays
            // inside a field name.
            return _EscapedCharacterStringUtility._split(expression, ";");
        }

        /// <summary>
        /// 将Parallel字段表达式按换行符拆分为带格式的字段名列表（与显示文本的拆分方式一致），并支持对分隔符进行转义。
        /// </summary>
        /// <param name="expression">Parallel字段表达式</param>
        /// <returns>带格式的字段名列表</returns>
        public static List<string> _decodeFieldNameWithFromatExpressionFromParallelFieldExpression(string expression)
        {
            // A null expression gives an empty list, as in the ';' variant.
            if (expression == null)
            {
                return new List<string>();
            }
            // The expression is split on newlines with the same escape-aware splitting.
            return _EscapedCharacterStringUtility._split(expression, "\n");
        }

        /// <summary>
        /// 根据带格式的字段名生成数据字段定义
        /// </summary>
        /// <param name="fieldWithFormat">带格式的字段名，格式为"字段名#格式"</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="labelExpression">显示文本</param>
        /// <returns>数据字段定义</returns>
        public static IDataFieldDefinition _buildDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string labelExpression)
        {
            // The generic builder calls this delegate with the text after '#' as its second
            // argument and labelExpression as its third. The type tests run in order, so a field
            // that matches more than one interface is handled by the first test it passes, with
            // bin fields checked first.
            return _buildDataFieldDefinition<IDataField>(fieldWithFormat, dataSchema, labelExpression, (dataField, field, format) =>
                 {
                     if (dataField is IBinDataField)
                     {
                         // For a bin field whose third argument is null, the original field's
                         // _name is used instead.
                         return new _DataFieldDefinition<IDataField>((IBinDataField)dataField, field, format != null ? format : ((IBinDataField)dataField).originalField()._name);
                     }
                     if (dataField is IBooleanDataField)
                     {
                         return new _DataFieldDefinition<IDataField>((IBooleanDataField)dataField, field, format);
                     }
                     if (dataField is IDateDataField)
                     {
                         return new _DataFieldDefinition<IDataField>((IDateDataField)dataField, field, format);
                     }
                     if (dataField is INumberDataField)
                     {
                         return new _DataFieldDefinition<IDataField>((INumberDataField)dataField, field, format);
                     }
                     if (dataField is IStringDataField)
                     {
                         return new _DataFieldDefinition<IDataField>((IStringDataField)dataField, field, format);
                     }
                     if (dataField is INullDataField)
                     {
                         return new _DataFieldDefinition<IDataField>((INullDataField)dataField, field, format);
                     }
                     // A field of any kind not listed above yields null.
                     return null;
                 });
        }

        /// <summary>
        /// 根据带格式的字段名生成数据字段定义(IBinDataField)
        /// </summary>
        /// <param name="fieldWithFormat">带格式的字段名，格式为"字段名#格式"</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="labelExpression">显示文本</param>
        /// <returns>数据字段定义</returns>
        public static IGenericDataFieldDefinition<IBinDataField> _buildBinDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string labelExpression)
        {
            // Only bin fields are accepted, so an existing field of any other kind still yields
            // null.
            return _buildDataFieldDefinition<IBinDataField>(fieldWithFormat, dataSchema, labelExpression, (dataField, field, format) =>
                 {
                     if (dataField is IBinDataField)
                     {
                         return new _DataFieldDefinition<IBinDataField>((IBinDataField)dataField, field, format != null ? format : ((IBinDataField)dataField).originalField()._name);
                     }
                     return null;
                 });
        }

        /// <summary>
        /// 根据带格式的字段名生成数据字段定义(IDateDataField)
        /// </summary>
        /// <param name="fieldWithFormat">带格式的字段名，格式为"字段名#格式"</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="labelExpression">显示文本</param>
        /// <returns>数据字段定义</returns>
        public static IGenericDataFieldDefinition<IDateDataField> _buildDateDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string labelExpression)
        {
            // Only date fields are accepted; other field kinds yield null.
            return _buildDataFieldDefinition<IDateDataField>(fieldWithFormat, dataSchema, labelExpression, (dataField, field, format) =>
                {
                    if (dataField is IDateDataField)
                    {
                        return new _DataFieldDefinition<IDateDataField>((IDateDataField)dataField, field, format);
                    }
                    return null;
                });
        }

        /// <summary>
        /// 根据带格式的字段名生成数据字段定义(INumberDataField)
        /// </summary>
        /// <param name="fieldWithFormat">带格式的字段名，格式为"字段名#格式"</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="labelExpression">显示文本</param>
        /// <returns>数据字段定义</returns>
        public static IGenericDataFieldDefinition<INumberDataField> _buildNumberDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string labelExpression)
        {
            // Only number fields are accepted; other field kinds yield null.
            return _buildDataFieldDefinition<INumberDataField>(fieldWithFormat, dataSchema, labelExpression, (dataField, field, format) =>
                {
                    if (dataField is INumberDataField)
                    {
                        return new _DataFieldDefinition<INumberDataField>((INumberDataField)dataField, field, format);
                    }
                    return null;
                });
        }


        /// <summary>
        /// 获取数据字段
        /// </summary>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="fieldWithFormat">字段名</param>
        /// <returns>数据字段</returns>
        private static IDataField _getDataField(IDataSchema dataSchema, string fieldWithFormat)
        {
            // The name is trimmed and then normalized by the escape utility before the lookup, so
            // the schema sees the unescaped field name.
            var field = _EscapedCharacterStringUtility._normalize(_EscapedCharacterStringUtility._trim(fieldWithFormat));
            return dataSchema._getDataField(field);
        }

        /// <summary>
        /// 根据带格式的字段名拆分成的数组得出日期格式化字符串
        /// </summary>
        /// <param name="fieldParts">带格式的字段名拆分成的数组</param>
        /// <param name="len">数组长度</param>
        /// <returns>日期格式化字符串</returns>
        private static string _getDateFormat(List<string> fieldParts, double len)
        {
            // With only a field name and no '#' part there is no format.
            if (len < 2)
            {
                return null;
            }
            string dateFormat;
            // With exactly two parts the format is the second part unchanged.
            if (len == 2)
            {
                dateFormat = fieldParts.get(1);
            }
            else
            {
                // With three or more parts, everything after the name is joined with ','; for
                // example, parts ["D", "a", "b"] give "a,b".
                dateFormat = fieldParts.slice(1).join(",");
            }
            return dateFormat;
        }

        /// <summary>
        /// 根据带格式的字段名生成数据字段定义
        /// </summary>
        /// <param name="fieldWithFormat">带格式的字段名，格式为"字段名#格式"</param>
        /// <param name="dataSchema">数据类型声明</param>
        /// <param name="labelExpression">显示文本</param>
        /// <param name="dataFieldDefinition">将数据字段生成数据字段定义的委托方法</param>
        /// <returns>数据字段定义</returns>
        private static IGenericDataFieldDefinition<TDataField> _buildDataFieldDefinition<TDataField>(string fieldWithFormat, IDataSchema dataSchema, string labelExpression, Func<IDataField, string, string, IGenericDataFieldDefinition<TDataField>> dataFieldDefinition) where TDataField : class, IDataField
        {
            // A null or empty expression yields null.
            if (!_Utility._isNullOrEmptyString(fieldWithFormat))
            {
                // The '#' split is escape-aware, so an escaped '#' stays in the name or format,
                // and the first part is the field name.
                var parts = _EscapedCharacterStringUtility._split(fieldWithFormat, "#");
                var len = parts.Count;

                if (len >= 1)
                {
                    // Only the first part is used to find the field; the remaining parts become
                    // the format.
                    var dataField = _getDataField(dataSchema, parts.get(0));
                    if (dataField != null)
                    {
                        var dateFormat = _getDateFormat(parts, len);
                        // A field that the schema resolves is still dropped (null) when the
                        // delegate rejects its type.
                        return dataFieldDefinition(dataField, dateFormat, labelExpression);
                    }
                }
            }
            return null;
        }
	}
}
