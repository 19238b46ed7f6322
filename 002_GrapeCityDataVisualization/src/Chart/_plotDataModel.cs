/*
 * Base for plot data models that pair a plot definition with a data source and turn the
 * definition's encodings into query aggregate and filter options. The constructor builds data
 * slices from the source, then runs one extra aggregate query for the extend encodings and keeps
 * the first result row as a name-to-value map. The protected builders all name each aggregate by
 * the aggregate's string form, an underscore and the field name. _getExtendValues looks up that
 * same key. queryInterface exposes the model only under the name "_PlotDataModel".
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PlotDataModel<TDefinition> : _DataModel, IPlotData
          where TDefinition : IPlotDefinition
    {
        /// <summary>
        /// Extend values keyed by alias, or by field name when no alias is set. The map is filled
        /// once in the constructor and is never null afterwards.
        /// </summary>
        private readonly Dictionary<string, DataValueType> _extends;

        protected readonly IDataSource _dataSource;
        protected readonly PluginCollection _pluginCollection;
        private TDefinition _mdefinition;
        public TDefinition _definition { get => _mdefinition; private set => _mdefinition = value; }
        /// <summary>
        /// The base constructor receives the slices before this body runs. The body then runs the
        /// extend query at once, so each construction costs one query.
        /// </summary>
        public _PlotDataModel(TDefinition definition, IDataSource dataSource, PluginCollection pluginCollection)
                : base(dataSource._buildDataSlices())
        {
            _definition = definition;
            _dataSource = dataSource;
            _pluginCollection = pluginCollection;

            // extra query for extend values
            var queryAggregateOptions = new List<IQueryAggregateOption>();
            var query = _BuildInQueryBuilderCollection._defaultBuildInQueryBuilders()._dataSourceQuery(_dataSource, null, _pluginCollection);
            queryAggregateOptions.push(_buildExtendQueryAggregateOptions().toArray());
            var queryResult = query.aggregate(queryAggregateOptions).query();
            // With no result rows, extends falls back to an empty map rather than staying null.
            if (queryResult.items.Count > 0)
            {
                this._extends = this._getExtendValues(queryResult.items.get(0).item);
            }
            else
            {
                _extends = new Dictionary<string, DataValueType>();
            }

        }
        /// <summary>
        /// Empty hook for derived models to override; the constructor does not call it.
        /// </summary>
        public virtual void _initialize()
        {

        }
        public Dictionary<string, DataValueType> extends
        {
            get
            {
                return _extends;
            }
        }
        protected List<QueryAggregateOption> _buildLegendQueryAggregateOptions()
        {
            var queryAggregateOptions = new List<QueryAggregateOption>();
            var plotDefinition = _definition;

            var encoding = plotDefinition._getEncodingsDefinition();
            // These five legend encodings are checked in this order, and each may add aggregates
            // to the list.
            var encodingDefinitions = new List<IEncodingLegendDefinition>()
            {
                encoding._getColorEncodingDefinition(),
                encoding._getShapeEncodingDefinition(),
                encoding._getSizeEncodingDefinition(),
                encoding._getBackgroundColorEncodingDefinition(),
                encoding._getLightnessEncodingDefinition(),
            };
            foreach (var encodingDefinition in encodingDefinitions)
            {
                // A values-name legend adds one aggregate per data field, all sharing one
                // aggregate kind. An aggregate-field legend adds exactly one, and any other legend
                // kind adds nothing.
                if (encodingDefinition is IValuesNameEncodingLegendDefinition)
                {
                    var valuesNameEncoding = encodingDefinition as IValuesNameEncodingLegendDefinition;

                    var aggregate = valuesNameEncoding._getValuesNameLegendEncodingDefinition()._getAggregate();
                    foreach (var field in valuesNameEncoding._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions)
                    {
                        // If the aggregate's string form is "Sum" and the field is "Sales", the
                        // alias is "Sum_Sales".
                        var alias = $"{_EnumUtility._toStringFromAggregate(aggregate)}_{field._getFieldName()}";
                        queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, alias));
                    }
                }
                else if (encodingDefinition is IAggregateFieldEncodingLegendDefinition)
                {
                    var castedEncodingDefinition = encodingDefinition as IAggregateFieldEncodingLegendDefinition;
                    var aggregate = castedEncodingDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate;
                    var field = castedEncodingDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition();
                    var alias = $"{_EnumUtility._toStringFromAggregate(aggregate)}_{field._getFieldName()}";
                    queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, alias));
                }
            }
            return queryAggregateOptions;
        }
        /// <summary>
        /// Builds one aggregate option per content encoding, in list order, using the shared
        /// aggregate_field alias.
        /// </summary>
        protected List<QueryAggregateOption> _buildContentQueryAggregateOptions(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            var queryAggregateOptions = new List<QueryAggregateOption>();
            foreach (var encodingDefinition in contentEncodingDefinitions)
            {
                var aggregate = encodingDefinition._aggregate;
                var field = encodingDefinition._getFieldDefinition();
                var alias = $"{_EnumUtility._toStringFromAggregate(aggregate)}_{field._getFieldName()}";
                queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, alias));
            }
            return queryAggregateOptions;
        }
        /// <summary>
        /// These aliases become the column names of the constructor's extend query.
        /// </summary>
        protected List<QueryAggregateOption> _buildExtendQueryAggregateOptions()
        {
            return _buildContentQueryAggregateOptions(_definition._getEncodingsDefinition()._extendEncodingDefinitions);
        }
        /// <summary>
        /// Uses the text encodings, the same list the dimension-text builder uses, so both return
        /// matching options.
        /// </summary>
        protected List<QueryAggregateOption> _buildDataLabelQueryAggregateOptions()
        {
            return _buildContentQueryAggregateOptions(_definition._getEncodingsDefinition()._textEncodingDefinitions);
        }
        protected List<QueryAggregateOption> _buildTooltipQueryAggregateOptions()
        {
            return _buildContentQueryAggregateOptions(_definition._getEncodingsDefinition()._tooltipEncodingDefinitions);
        }
        protected List<QueryAggregateOption> _buildDimensionTextQueryAggregateOptions()
        {
            return _buildContentQueryAggregateOptions(_definition._getEncodingsDefinition()._textEncodingDefinitions);
        }
        protected List<QueryFilterOption> _buildQueryFilterOptions()
        {
            var queryFilterOptions = new List<QueryFilterOption>();
            var filter = _definition._getEncodingsDefinition()._getFilterEncodingDefinition();
            if (filter != null)
            {
                // At most one filter option is produced, and its field list is empty.
                queryFilterOptions.push(new QueryFilterOption(filter, new List<IDataFieldDefinition>()));
            }
            return queryFilterOptions;
        }
        protected Dictionary<string, DataValueType> _getExtendValues(_Map<string, DataValueType> values)
        {
            var definition = this._definition;
            var aggregateFieldDefinitions = definition._getEncodingsDefinition()._extendEncodingDefinitions;
            var extendValues = new Dictionary<string, DataValueType>();
            foreach (var fieldDefinition in aggregateFieldDefinitions)
            {
                // Rebuilds the alias the extend query used, so each extend encoding finds its own
                // aggregate in the result row. An encoding whose key is absent is skipped.
                var fieldName = $"{_EnumUtility._toStringFromAggregate(fieldDefinition._aggregate)}_{fieldDefinition._getFieldDefinition()._getFieldName()}";
                if (values._has(fieldName))
                {
                    var field = values._get(fieldName);
                    // For example, an encoding with alias "Total" is stored as "Total", and one
                    // without an alias on field "Sales" is stored as "Sales".
                    var extendValueName = (fieldDefinition._getAlias() != null) ? fieldDefinition._getAlias() : fieldDefinition._getFieldDefinition()._getFieldName();
                    extendValues.set(extendValueName, field);
                }
            }
            return extendValues;
        }
        public IPlotDefinition _getDefinition()
        {
            return (IPlotDefinition)_definition;
        }
        /// <summary>
        /// Returns this model only for the exact name "_PlotDataModel". Any other name, including a
        /// derived class's name, gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "_PlotDataModel")
            {
                return this;
            }
            return null;
        }
    }
}
