/*
 * Builds the legend definition for candlestick and HLOC stock plots. For a color legend in a
 * cartesian context, the color option's field text is split into entries. If the first entry
 * equals the value-names property name, the remaining entries are matched by exact name against
 * the context's detail, category and x value fields, giving a values-name legend with a sort
 * definition. Any other color case falls back to a built-in color legend, and every other case
 * yields null. One shared instance is registered as a plugin under the default property name and
 * the stocks plot type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder, IPlugin
    {
        #region IPlugin

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Plugin identity is fixed here; the setters are private, so name, type and priority never
        /// change after construction.
        /// </summary>
        public _StockLegendEncodingDefinitionBuilder()
        {
            name = _Constants.defaultPropertyName;

            type = _PlotTypes.stocks_type;

            priority = 1;
        }
        #endregion

        /// <summary>
        /// Shared instance; besides its fixed plugin identity it holds no state, so reusing it
        /// across calls is sound.
        /// </summary>
        public static readonly _StockLegendEncodingDefinitionBuilder _defaultPlugin = new _StockLegendEncodingDefinitionBuilder();

        /// <summary>
        /// Splits on the field separator with escape-aware splitting, then trims and normalizes
        /// each entry in place so later exact name comparisons see clean names.
        /// </summary>
        private List<string> _tryGetDataFieldTemplates(string scontent)
        {
            var templates = _EscapedCharacterStringUtility._split(scontent, _Constants.fieldSeparator);

            for (var k = _TsTypes.TsNumbers._0; k < templates.Count; k += _TsTypes.TsNumbers._1)
            {
                var template = _EscapedCharacterStringUtility._trim(templates[k]);

                templates[k] = _EscapedCharacterStringUtility._normalize(template);
            }

            return templates;
        }

        /// <summary>
        /// Result order is matched detail fields first, then either the matched hierarchical
        /// category fields or at most one x field from the value encodings. Matching is exact
        /// string equality through IndexOf, and null or empty templates give null.
        /// </summary>
        private List<IDataFieldDefinition> _tryGetDataFieldDefinitions(List<string> dataFieldTemplates, List<IDetailEncodingDefinition> detailEncodingDefinitions, ICategoryEncodingDefinition categoryEncodingDefinition, List<IValueEncodingDefinition> valueEncodingDefinitions)
        {
            if (dataFieldTemplates != null && dataFieldTemplates.Count > _TsTypes.TsNumbers._0)
            {
                // Only single-field detail encodings take part; other detail kinds are ignored.
                List<IDataFieldDefinition> dataFieldDefinitions = new List<IDataFieldDefinition>(detailEncodingDefinitions.Where(p => p is ISingleDataFieldDetailEncodingDefinition && dataFieldTemplates.IndexOf(((ISingleDataFieldDetailEncodingDefinition)p)._dataFieldDefinition._dataField._name) != -1).Select(p => (p as ISingleDataFieldDetailEncodingDefinition)._dataFieldDefinition));

                if (categoryEncodingDefinition != null)
                {
                    var categoryDefinition = categoryEncodingDefinition as IHierarchicalCategoryEncodingDefinition;
                    if (categoryDefinition != null)
                    {
                        foreach (var categoryFieldDefinition in categoryDefinition._dataFieldDefinitions)
                        {
                            if (dataFieldTemplates.IndexOf(categoryFieldDefinition._dataField._name) != -1)
                            {
                                dataFieldDefinitions.push(categoryFieldDefinition);
                            }
                        }

                        // A hierarchical category ends the search here, so value encodings are
                        // never examined even when no category field matched; a non-hierarchical
                        // category falls through to the x-field search.
                        return dataFieldDefinitions;
                    }
                }

                for (int k = _TsTypes.TsNumbers._0; k < valueEncodingDefinitions.Count; k++)
                {
                    IValueEncodingDefinition valueEncodingDefinition = valueEncodingDefinitions[k];

                    var xyValueEncodingDefinition = valueEncodingDefinition as IXyValueEncodingDefinition;

                    if (xyValueEncodingDefinition != null)
                    {
                        var xFieldEncodingDefinition = xyValueEncodingDefinition._getXFieldEncodingDefinition();
                        if (xFieldEncodingDefinition != null && xFieldEncodingDefinition._getXDataFieldDefinition() != null)
                        {
                            if (dataFieldTemplates.IndexOf(xFieldEncodingDefinition._getXDataFieldDefinition()._dataField._name) == -1)
                            {
                                // A value encoding whose x field is not listed is skipped and the
                                // next one is tried.
                                continue;
                            }

                            dataFieldDefinitions.push(xFieldEncodingDefinition._getXDataFieldDefinition());
                            // Only the first listed x field is added, so the result holds at most
                            // one x field.
                            break;
                        }
                    }
                }

                return dataFieldDefinitions;
            }

            return null;
        }
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IEncodingsDefinitionContext context, IConfigPluginOption pluginOption)
        {
            // Only candlestick and HLOC definitions get a legend here.
            if (!(plotDefinition is ICandlestickPlotDefinition) && !(plotDefinition is IHlocPlotDefinition))
            {
                return null;
            }

            var legendType = this._legendType(option);

            if (!legendType.HasValue)
            {
                return null;
            }

            // Legend types other than color reach the final return null.
            if (legendType.Value == LegendType.Color)
            {
                if (context is ICartesianEncodingsDefinitionContext)
                {
                    if (option.field != null)
                    {
                        var fieldOption = (option as IColorEncodingOption);

                        var scontent = option.field;

                        List<string> dataFieldTemplates = this._tryGetDataFieldTemplates(scontent);

                        var cartesianEncodingsDefinitionContext = context as ICartesianEncodingsDefinitionContext;

                        var detailEncodingDefinitions = cartesianEncodingsDefinitionContext._detailEncodingDefinitions;

                        var categoryEncodingDefinition = cartesianEncodingsDefinitionContext._categoryEncodingDefinition;

                        var valueEncodingDefinitions = cartesianEncodingsDefinitionContext._valueEncodingDefinitions;

                        // The first entry acts as a marker, and shift removes it so only field
                        // names remain; for example, entries [marker, Region] become [Region]
                        // before matching.
                        if (dataFieldTemplates.Count > _TsTypes.TsNumbers._0 && dataFieldTemplates[_TsTypes.TsNumbers._0] == _Constants.valueNamesLegendOptionConfigurablePropertyName)
                        {
                            dataFieldTemplates.shift();

                            List<IDataFieldDefinition> dataFieldDefinitions = this._tryGetDataFieldDefinitions(dataFieldTemplates, detailEncodingDefinitions, categoryEncodingDefinition, valueEncodingDefinitions);

                            // The sort definition comes from the option's sort setting, resolved
                            // against the plot's data schema.
                            ISortDefinition sortdef = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(fieldOption.sort, plotDefinition._dataSchema);

                            if (dataFieldDefinitions != null && dataFieldDefinitions.Count > _TsTypes.TsNumbers._0)
                            {
                                return new _ValuesNameLegendEncodingDefinition(plotDefinition, valueEncodingDefinitions, dataFieldDefinitions, sortdef);
                            }

                            // With no matches a values-name legend is still returned with an empty
                            // field list rather than falling back to the built-in legend.
                            return new _ValuesNameLegendEncodingDefinition(plotDefinition, valueEncodingDefinitions, new List<IDataFieldDefinition>(), sortdef);
                        }
                    }

                    // Reached when the field is null or its first entry is not the value-names
                    // marker.
                    return new _BuildInColorLegendDefinition(plotDefinition);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns this instance for the two interface names checked here and null for any other
        /// name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == _Constants.queryInterface_PluginPropertyConfigurable || name==_VisualPropertyCacheKeyProvider.wyjdljQueryInterfaceName)
            {
                return this;
            }

            return null;
        }
    }
}
