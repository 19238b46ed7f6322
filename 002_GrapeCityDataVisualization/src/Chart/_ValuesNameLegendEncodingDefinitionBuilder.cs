/*
 * Builds a color legend definition for cartesian plots when the encoding's field text starts with
 * a fixed keyword. The text is split, trimmed and normalized. If the first piece equals the
 * keyword, it is removed and the remaining names select data field definitions. These come from
 * detail encodings, then either a hierarchical category or the first matching x field among xy
 * value encodings. The class also carries plugin metadata and answers queryInterface for two
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder, IPlugin, IQueryInterface
    {
        /// <summary>
        /// Shared instance used as the default plugin.
        /// </summary>
        public static readonly _ValuesNameLegendEncodingDefinitionBuilder _defaultPlugin = new _ValuesNameLegendEncodingDefinitionBuilder();

        /// <summary>
        /// Compared with the first parsed field name to decide whether this builder applies.
        /// </summary>
        private readonly string _valuesNameKeyword = dy.j("", 59446);

        public _ValuesNameLegendEncodingDefinitionBuilder() : base()
        {
            this.name = dy.j("", 59239);
            this.type = dy.j("", 61165);
            this.priority = dx.d(1);
        }

        /// <summary>
        /// Splits with the escaped-character utility, then trims and normalizes each piece in place
        /// and returns that same list.
        /// </summary>
        private List<string> _parseFieldNames(string fieldText)
        {
            var list = _EscapedCharacterStringUtility._split(fieldText, dy.j("", 63508));
            for (var i = 0; i < list.Count; i += 1)
            {
                var trim = _EscapedCharacterStringUtility._trim(list[i]);
                list[i] = _EscapedCharacterStringUtility._normalize(trim);
            }

            return list;
        }

        /// <summary>
        /// Returns null when no names are given. Otherwise it starts with matching detail fields in
        /// detail order. A hierarchical category then adds its listed fields and returns at once,
        /// so x fields are never considered in that case.
        /// </summary>
        private List<IDataFieldDefinition> _getLegendDataFieldDefinitions(List<string> valueFieldNames, List<IDetailEncodingDefinition> detailEncodingDefinitions, ICategoryEncodingDefinition categoryEncodingDefinition, List<IValueEncodingDefinition> valueEncodingDefinitions)
        {
            if (valueFieldNames != null && valueFieldNames.Count > 0)
            {
                // Only single-data-field detail definitions can match; other detail kinds are
                // ignored.
                var _selectedDetailDf = detailEncodingDefinitions.Where((detail) => detail is ISingleDataFieldDetailEncodingDefinition single && valueFieldNames.IndexOf(single._dataFieldDefinition._dataField._name) != -1);
                // 只取已選欄位 fields
                var _detailDataFields = _selectedDetailDf.Select((detail) => (detail as ISingleDataFieldDetailEncodingDefinition)._dataFieldDefinition).ToList();
                // Refers to the same list as _detailDataFields, so the later Add calls grow that
                // list too.
                var _legendDataFields = _detailDataFields;

                //如果是階層，且category中的資料欄位需被convert到Legend中
                if (categoryEncodingDefinition != null)
                {
                    var _hierarchicalCategoryEncodingDefinition = (categoryEncodingDefinition as IHierarchicalCategoryEncodingDefinition);
                    if (_hierarchicalCategoryEncodingDefinition != null)
                    {
                        foreach (var _dataFieldDefinition in _hierarchicalCategoryEncodingDefinition._dataFieldDefinitions)
                        {
                            if (valueFieldNames.IndexOf(_dataFieldDefinition._dataField._name) != -1)
                            {
                                _legendDataFields.Add(_dataFieldDefinition);
                            }
                        }
                        return _legendDataFields;
                    }
                }

                foreach (var _valueEncodingDefinition in valueEncodingDefinitions)
                {
                    // Value encodings that are not xy, or have no x field definition, give null
                    // and are skipped.
                    var _xValueEncodingDefinition = (_valueEncodingDefinition as IXyValueEncodingDefinition)?._getXFieldEncodingDefinition();
                    if (_xValueEncodingDefinition != null && _xValueEncodingDefinition._getXDataFieldDefinition() != null)
                    {
                        if (valueFieldNames.IndexOf(_xValueEncodingDefinition._getXDataFieldDefinition()._dataField._name) != -1)
                        {
                            _legendDataFields.Add(_xValueEncodingDefinition._getXDataFieldDefinition());

                            // Stops at the first match, so at most one x field is added.
                            break;
                        }
                    }
                }

                return _legendDataFields;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null unless the plot is cartesian, the legend type is Color, field is set, the
        /// context is cartesian and the first piece is the keyword. For example, pieces "keyword",
        /// "A" and "B" become A and B and are looked up as legend fields.
        /// </summary>
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IEncodingsDefinitionContext context, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is ICartesianPlotDefinition)
            {
                var legendType = _legendType(option);
                if (!legendType.HasValue)
                {
                    return null;
                }
                if (legendType.Value == LegendType.Color)
                {
                    if (option.field != null)
                    {
                        if (context is ICartesianEncodingsDefinitionContext)
                        {
                            // The sort lookup below reads _colorOption.sort, so the option is
                            // required to implement IColorEncodingOption on this path.
                            var _colorOption = (option as IColorEncodingOption);
                            var fields = this._parseFieldNames(option.field);
                            var detailEncodingDefinitions = (context as ICartesianEncodingsDefinitionContext)._detailEncodingDefinitions;
                            var categoryEncodingDefinition = (context as ICartesianEncodingsDefinitionContext)._categoryEncodingDefinition;
                            var valueEncodingDefinitions = (context as ICartesianEncodingsDefinitionContext)._valueEncodingDefinitions;

                            // Field text that splits into no pieces yields no legend.
                            if (fields.Count <= 0)
                            {
                                return null;
                            }

                            if (fields[0] == this._valuesNameKeyword)
                            {
                                fields.RemoveAt(0);
                                // The sort definition uses only the color option's sort and the
                                // plot's data schema. It is built before the field names are
                                // resolved.
                                var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(_colorOption.sort, plotDefinition._dataSchema, null, null);

                                var _dataFieldDefinitions = this._getLegendDataFieldDefinitions(fields, detailEncodingDefinitions, categoryEncodingDefinition, valueEncodingDefinitions);

                                if (_dataFieldDefinitions != null && _dataFieldDefinitions.Count > 0)
                                {
                                    return new _ValuesNameLegendEncodingDefinition(plotDefinition, valueEncodingDefinitions, _dataFieldDefinitions, sortDefinition);
                                }
                                else
                                {
                                    // With no matching fields, a definition with an empty field
                                    // list is still returned, so the keyword on its own produces a
                                    // legend.
                                    return new _ValuesNameLegendEncodingDefinition(plotDefinition, valueEncodingDefinitions, new List<IDataFieldDefinition>(), sortDefinition);
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Returns this builder for either of the two accepted interface names and null for any
        /// other name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == dy.j("", 63020) || name == dy.j("", 57465))
            {
                return this;
            }
            return null;
        }
    }
}
