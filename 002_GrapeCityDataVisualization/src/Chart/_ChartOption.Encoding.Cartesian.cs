/*
 * Builds the encoding definitions for a Cartesian plot from its encoding options by filling a
 * context object step by step, then packing every context field into one definition. The category
 * is built first, then the details, then the values, and the base step runs last. Each value
 * option is tried as an x/y form, an aggregate form and a range form in turn, and the first that
 * yields a definition is kept. A color option whose field path starts with the values name becomes
 * a legend over the value definitions. Otherwise plugins and aggregate forms are tried, with a
 * built-in color legend as the fallback.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianEncodingsDefinitionBuilder: _BaseEncodingsDefinitionBuilder<ICartesianEncodingsDefinition,ICartesianEncodingsDefinitionContext> {
        /// <summary>
        /// The first segment of a color field path is compared with this name to decide whether the
        /// color legend is keyed on the value definitions.
        /// </summary>
        protected readonly string _constValuesName = _Constants._valuesName;
        protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition,Options.IPlotEncodingsOption option,ICartesianEncodingsDefinitionContext context)
        {
            // The category must be stored before the values are built, because value creation
            // reads it from the context to choose between the x/y path and the category path. A
            // missing category stays null, which sends every value down the x/y path.
            context._categoryEncodingDefinition = option.category != null ? _createCategoryEncodingDefinition(option.category,context) : null;
            context._detailEncodingDefinitions = base._createEncodingDefinitions<Options.IDetailEncodingOption,ISingleFieldDetailEncodingDefinition>(option.details,context,(x,y) => this._createDetailEncodingDefinition(x,y));
            // A missing values option gives an empty list rather than null, so the later color
            // step can iterate the value definitions without a null check.
            context._valueEncodingDefinitions = option.values != null ? _createValueEncodingDefinitions(plotDefinition,option.values,context) : new List<IValueEncodingDefinition>();
            // The base step runs after category, details and values are in the context. The color
            // override reads all three from the context, so it relies on this order.
            base._buildEncodingDefinitions(plotDefinition,option,context);
        }
        protected override ICartesianEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            return new _CartesianEncodingsDefinitionContext(plotDefinition);
        }
        protected virtual ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(Options.IDetailEncodingOption option,ICartesianEncodingsDefinitionContext context)
        {
            return base._createSingleFieldDetailEncodingDefinition(option,context._dataSchema);
        }
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(ICartesianEncodingsDefinitionContext context)
        {
            // Arguments are passed by position, so their order must match the constructor's
            // parameter list exactly.
            return new _CartesianEncodingsDefinition(context._plotDefinition,context._categoryEncodingDefinition,context._detailEncodingDefinitions,context._valueEncodingDefinitions,context._colorEncodingDefinition,context._shapeEncodingDefinition,context._sizeEncodingDefinition,context._backgroundColorEncodingDefinition,context._lightnessEncodingDefinition,context._textEncodingDefinitions,context._tooltipEncodingDefinitions,context._extendEncodingDefinitions, context._filterEncodingDefinition);
        }
        protected virtual ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(Options.ICategoryEncodingOption option,ICartesianEncodingsDefinitionContext context)
        {
            return _createCartesianHierarchicalCategoryEncodingDefinition(option,context._dataSchema);
        }
        protected virtual List<IValueEncodingDefinition> _createValueEncodingDefinitions(IPlotDefinition plotDefinition,List<Options.IValueEncodingOption> encodingOptions,ICartesianEncodingsDefinitionContext context)
        {
            var valueDefinitions = new List<IValueEncodingDefinition>();
            // Null options are skipped and options that produce no definition are dropped. The
            // result keeps the input order but can be shorter than the input, and it is empty if
            // nothing matches.
            foreach(var item in encodingOptions) {
                if(item != null) {
                    var valueDefinition = _createValueEncodingDefinition(item,context);
                    if(valueDefinition != null) {
                        valueDefinitions.push(valueDefinition);
                    }
                }
            }
            return valueDefinitions;
        }

        /// <summary>
        /// With no category, the x/y form is tried first, then an aggregate with no aggregate
        /// setting and the last flag set to true. With a category, only the aggregate form is
        /// tried, using the category option's aggregate and the flag set to false. In both cases a
        /// range option is tried only if those fail. For example, a range option on a plot that has
        /// a category reaches the range branch only after the aggregate attempt returns null.
        /// </summary>
        protected virtual IValueEncodingDefinition _createValueEncodingDefinition(Options.IValueEncodingOption option,ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition valueEncodingDefinition = null;

            // v -> x,y
            if(context._categoryEncodingDefinition == null) {
                // x,y in option
                valueEncodingDefinition = _createXyValueEncodingDefinition(option,context._dataSchema);
                if(valueEncodingDefinition != null) {
                    return valueEncodingDefinition;
                }

                // try to create value without categary in option come from data view binding
                valueEncodingDefinition = _createAggregateValueEncodingDefinition(option,context._dataSchema,null,true);
                if(valueEncodingDefinition != null) {
                    return valueEncodingDefinition;
                }
            } else {
                // v -> y ,c,c -> x
                valueEncodingDefinition = _createAggregateValueEncodingDefinition(option,context._dataSchema,context._categoryEncodingDefinition._option.aggregate,false);
                if(valueEncodingDefinition != null) {
                    return valueEncodingDefinition;
                }

            }

            // range chart
            if(option is Options.IRangeFieldValueEncodingOption) {
                return _createRangeValueEncodingDefinition(option as Options.IRangeFieldValueEncodingOption,context._dataSchema);
            }

            return null;
        }
        protected IRangeValueEncodingDefinition _createRangeValueEncodingDefinition(GrapeCity.DataVisualization.Options.IRangeFieldValueEncodingOption option,IDataSchema dataSchema)
        {

            // A number range takes priority. The date range is tried only when the number form
            // yields nothing, and null is returned if neither matches.
            var valueEncodingDefinition = _createNumberRangeValueEncodingDefinition(option,dataSchema);
            if(valueEncodingDefinition != null) {
                return valueEncodingDefinition;
            }

            valueEncodingDefinition = _createDateRangeValueEncodingDefinition(option,dataSchema);
            return valueEncodingDefinition;
        }
        /// <summary>
        /// The options are tried in a fixed order and the first non-null one wins: plugins, the
        /// values-name legend, aggregate number, aggregate bin, then plain aggregate field. A null
        /// option or a complete miss falls back to the built-in color legend, so this method never
        /// returns null.
        /// </summary>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(Options.IColorEncodingOption option,ICartesianEncodingsDefinitionContext context)
        {
            if(option != null) {
                // Plugins are consulted first, so a plugin that recognises the option overrides
                // every built-in interpretation.
                var pluginsEncodingDefinition = _createEncodingLegendDefinitionFromPlugins(context._plotDefinition,option);
                if(pluginsEncodingDefinition != null) {
                    return pluginsEncodingDefinition;
                }

                // This reads the category, value and detail definitions that are already in the
                // context, so it gives correct results only after those have been built.
                IValuesNameLegendEncodingDefinition valuesNameEncodingDefinition = _createColorValuesNameLegendEncodingDefinition(option,context._dataSchema,context._categoryEncodingDefinition,context._valueEncodingDefinitions,context._detailEncodingDefinitions);
                if(valuesNameEncodingDefinition != null) {
                    return _createColorValuesNameEncodingLegendDefinition(context._plotDefinition,valuesNameEncodingDefinition);
                }

                IAggregateNumberFieldLegendEncodingDefinition aggregateNumberFieldEncodingDefinition = _createColorAggregateNumberFieldLegendEncodingDefinition(option,context._dataSchema);
                if(aggregateNumberFieldEncodingDefinition != null) {
                    return _createColorAggregateNumberFieldEncodingLegendDefinition(context._plotDefinition,aggregateNumberFieldEncodingDefinition);
                }

                IAggregateBinFieldLegendEncodingDefinition aggregateBinFieldEncodingDefinition = _createColorAggregateBinFieldLegendEncodingDefinition(option,context._dataSchema);
                if(aggregateBinFieldEncodingDefinition != null) {
                    return _createColorAggregateBinFieldEncodingLegendDefinition(context._plotDefinition,aggregateBinFieldEncodingDefinition);
                }

                IAggregateFieldLegendEncodingDefinition aggregateFieldEncodingDefinition = _createColorAggregateFieldLegendEncodingDefinition(option,context._dataSchema);
                if(aggregateFieldEncodingDefinition != null) {
                    return _createColorAggregateFieldEncodingLegendDefinition(context._plotDefinition,aggregateFieldEncodingDefinition);
                }

            }
            return new _BuildInColorLegendDefinition(context._plotDefinition);
        }
        /// <summary>
        /// A null or empty field list returns null, as does a schema lookup that yields no field
        /// definitions. Sorting is built against the first field's name. The onlySortBeforeGrouping
        /// flag puts that sort either before grouping or after it, never both.
        /// </summary>
        protected ICartesianHierarchicalCategoryEncodingDefinition _createCartesianHierarchicalCategoryEncodingDefinition(GrapeCity.DataVisualization.Options.ICategoryEncodingOption option,IDataSchema dataSchema)
        {

            if(option.field == null || option.field.Length == 0) {
                return null;
            }

            List<IDataFieldDefinition> dataFieldDefinitions = _EncodingUtility._buildHierarchicalDataFieldDefinitions(option,dataSchema);
            ISortDefinition sortDefinition = null;
            if(dataFieldDefinitions.Count > 0) {
                sortDefinition = _EncodingUtility._buildSortDefinition(option.sort,dataSchema,dataFieldDefinitions[0]._getFieldName(),null);
                ISortDefinition preSortDefinition;
                ISortDefinition postSortDefinition;

                if(option.onlySortBeforeGrouping) {
                    preSortDefinition = sortDefinition;
                    postSortDefinition = null;
                } else {
                    postSortDefinition = sortDefinition;
                    preSortDefinition = null;
                }

                IFilterDefinition filterDefinition = null;
                if(option.filter != null) {
                    filterDefinition = GrapeCity.DataVisualization.Chart._FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter,dataSchema);
                }

                // The date mode is kept only for a single-level category whose field is a date
                // field. For example, a category with two fields, or with one number field, always
                // gets a null date mode.
                Options.DateMode? dateMode = (dataFieldDefinitions.Count == 1 && dataFieldDefinitions[0]._getDataField() is IDateDataField) ? option.dateMode : null;
                return new _CartesianHierarchicalCategoryEncodingDefinition(dataFieldDefinitions,option.excludeNulls,filterDefinition,postSortDefinition,preSortDefinition,dateMode);
            }
            return null;
        }
        /// <summary>
        /// Returns null unless the field path's first segment equals the values name. For a path
        /// such as the values name followed by "/Region", the leading segment is dropped and
        /// "Region" is looked up among the detail, category or x fields.
        /// </summary>
        protected IValuesNameLegendEncodingDefinition _createColorValuesNameLegendEncodingDefinition(Options.IColorEncodingOption option,IDataSchema dataSchema,ICategoryEncodingDefinition categoryEncodingDefinition,List<IValueEncodingDefinition> valueEncodingDefinitions,List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions)
        {
            if(option.field == null) {
                return null;
            }
            List<string> parts = this._splitFieldPath(option.field);
            if(parts.Count > 0) {
                if(parts[0] == this._constValuesName) {
                    parts.shift();

                    List<IDataFieldDefinition> dataFields = this._collectValuesNameDataFields(parts,detailEncodingDefinitions,categoryEncodingDefinition,valueEncodingDefinitions);
                    ISortDefinition sortDefinition = _EncodingUtility._buildSortDefinition(option.sort,dataSchema,null,null);
                    // When no remaining segment matches, an empty field list is passed, so the
                    // legend is keyed on the value definitions alone.
                    if(dataFields.Count == 0) {
                        return new _ValuesNameLegendEncodingDefinition(valueEncodingDefinitions,new List<IDataFieldDefinition>(),sortDefinition);
                    }
                    return new _ValuesNameLegendEncodingDefinition(valueEncodingDefinitions,dataFields,sortDefinition);
                }
            }
            return null;
        }
        protected IValuesNameEncodingLegendDefinition _createColorValuesNameEncodingLegendDefinition(IPlotDefinition plotDefinition,IValuesNameLegendEncodingDefinition encodingDefinition)
        {
            return new _ValuesNameEncodingLegendDefinition(plotDefinition,encodingDefinition);
        }

        /// <summary>
        /// The split goes through the escaped-string utility rather than a plain split. Each
        /// segment is then trimmed and normalized, so comparisons work on the processed names and
        /// not on the raw text.
        /// </summary>
        private List<string> _splitFieldPath(string field)
        {
            List<string> parts = _EscapedCharacterStringUtility._split(field,"/");
            for(var i = 0; i < parts.Count; i++) {
                var trimmed = _EscapedCharacterStringUtility._trim(parts[i]);
                parts[i] = _EscapedCharacterStringUtility._normalize(trimmed);
            }
            return parts;
        }
        /// <summary>
        /// Detail fields whose names are in the list come first. Matching fields are then added
        /// from the hierarchical category if there is one. Otherwise a matching x field is taken
        /// from the x/y value definitions. An empty or null name list gives an empty result.
        /// </summary>
        private List<IDataFieldDefinition> _collectValuesNameDataFields(List<string> fieldNames,List<ISingleFieldDetailEncodingDefinition> detailEncodingDefinitions,ICategoryEncodingDefinition categoryEncodingDefinition,List<IValueEncodingDefinition> valueEncodingDefinitions)
        {
            if(fieldNames != null && fieldNames.Count > 0) {
                var detailDataFields = detailEncodingDefinitions.filter((x) => fieldNames.indexOf(x._dataFieldDefinition._getFieldName()) != -1).map(x => x._dataFieldDefinition);
                // The x fields of the value definitions are searched only when there is no
                // hierarchical category. A plot with a category never contributes x fields here.
                if(categoryEncodingDefinition != null && categoryEncodingDefinition is IHierarchicalCategoryEncodingDefinition) {
                    foreach(var dataFieldDefiniton in (categoryEncodingDefinition as IHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions) {
                        if(fieldNames.indexOf(dataFieldDefiniton._getFieldName()) != -1) {
                            detailDataFields.push(dataFieldDefiniton);
                        }
                    }
                } else {
                    foreach(var valueDefinition in valueEncodingDefinitions) {
                        if(valueDefinition is IXyValueEncodingDefinition) {
                            var xDefinition = (valueDefinition as IXyValueEncodingDefinition)._getXFieldEncodingDefinition();
                            if(xDefinition != null && xDefinition._getXDataFieldDefinition() != null) {
                                if(fieldNames.indexOf(xDefinition._getXDataFieldDefinition()._getFieldName()) != -1) {
                                    detailDataFields.push(xDefinition._getXDataFieldDefinition());
                                    // The loop stops at the first matching x field, so at most one
                                    // x field is added even when several value definitions share
                                    // or match names.
                                    break;
                                }
                            }
                        }
                    }
                }
                return detailDataFields;
            }
            return new List<IDataFieldDefinition>();

        }

    }

    /// <summary>
    /// Holds the intermediate definitions for one Cartesian build. The detail and value lists start
    /// empty rather than null, so code that reads them before the builder assigns them sees empty
    /// lists.
    /// </summary>
    public class _CartesianEncodingsDefinitionContext: _BaseEncodingsDefinitionContext,ICartesianEncodingsDefinitionContext {
        public _CartesianEncodingsDefinitionContext(IPlotDefinition plotDefinition): base(plotDefinition)
        {
            _detailEncodingDefinitions = new List<ISingleFieldDetailEncodingDefinition>();
            _valueEncodingDefinitions = new List<IValueEncodingDefinition>();
        }
        ICartesianHierarchicalCategoryEncodingDefinition _Encoding_categoryEncodingDefinition;
        public ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition {
            get {
                return this._Encoding_categoryEncodingDefinition;
            }
            set {
                this._Encoding_categoryEncodingDefinition = value;
            }
        }
        List<IValueEncodingDefinition> _Encoding_valueEncodingDefinitions;
        public List<IValueEncodingDefinition> _valueEncodingDefinitions {
            get {
                return this._Encoding_valueEncodingDefinitions;
            }
            set {
                this._Encoding_valueEncodingDefinitions = value;
            }
        }
        List<ISingleFieldDetailEncodingDefinition> _Encoding_detailEncodingDefinitions;
        public List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions {
            get {
                return this._Encoding_detailEncodingDefinitions;
            }
            set {
                this._Encoding_detailEncodingDefinitions = value;
            }
        }

    }
}
