/*
 * Base for plot data models whose query options come from the encodings of a chart definition. The
 * constructor passes data slices from the source to the base model, runs one aggregate query over
 * the extend encodings, and keeps the first result row as a name-to-value map. Derived models use
 * the protected builders to turn legend, text, tooltip, extend and filter encodings into query
 * options. Extend values are matched back to their encodings by the key that combines a field with
 * its aggregate.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using static GrapeCity.DataVisualization.Chart._Utility;

using Query = GrapeCity.DataVisualization.Chart._Query;
using Aggregate = GrapeCity.DataVisualization.Options.Aggregate;
using _QueryUtility = GrapeCity.DataVisualization.Chart._QueryUtility;
using _QueryFilterOption = GrapeCity.DataVisualization.Options._QueryFilterOption;
using _ValueInfo = GrapeCity.DataVisualization.Chart._ValueInfo;
using DataValueType = GrapeCity.DataVisualization.Options.DataValueType;

namespace GrapeCity.DataVisualization.Chart {
    public abstract class _BasePlotDataModel<TEncodingsDefinition, TDefinition> : _DataModel, IPlotData where TEncodingsDefinition : class, IEncodingsDefinition  where TDefinition : class, IWithEncodingsDefinition<TEncodingsDefinition>, IPlotDefinition {
        protected readonly IDataSource _dataSource;
        /// <summary>
        /// The data source is dereferenced before the body runs, so a null source fails here. Its
        /// slices go to the base data model.
        /// </summary>
        public _BasePlotDataModel(TDefinition definition, IDataSource dataSource) : base(dataSource._buildDataSlices()) {
            // The definition must be assigned before anything below calls
            // _getGenericEncodingsDefinition, which reads it through this property.
            _definition = definition;

            _dataSource = dataSource;
            _pluginCollection = definition._pluginCollection;
            // extends
            var query = _dataSource._getDataSourceDefinition()._buildQuery(_dataSource);
            var qOptions = new List<Options.IQueryAggregateOption>();
            qOptions.push(_buildExtendQueryAggregateOptions().toArray());
            // Each extend encoding adds one aggregate option to the query. The query runs once, at
            // construction, and later changes to the definition do not refresh the extend values.
            var selectResult = query.aggregate(qOptions).query();
            // Only the first result item is read. With no items, extends is an empty dictionary,
            // never null.
            if (selectResult.items.Count > 0) {
                _extends = _getExtendValues(selectResult.items.get(0).item);
            } else {
                _extends = new Dictionary<string, DataValueType>();
            }

        }

        public IPlotDefinition _getDefinition() {
            return _definition;
        }

        public TEncodingsDefinition _getGenericEncodingsDefinition() {
            return _definition._getGenericEncodingsDefinition();
        }

        /// <summary>
        /// Keys are an encoding's alias, or its field name when no alias is set. Values are the
        /// aggregated results from the constructor's query.
        /// </summary>
        readonly Dictionary<string, DataValueType> _extends;
        public Dictionary<string, DataValueType> extends { get { return _extends; } }

        private TDefinition _definitionField;
        public TDefinition _definition {
            get
            {
                return _definitionField;
            }
            private set
            {
                _definitionField = value;
            }
        }

        protected readonly PluginCollection _pluginCollection;

        /// <summary>
        /// Empty hook in the base class. Derived models override it to add their own setup.
        /// </summary>
        public virtual void _initialize() {
        }

        /// <summary>
        /// Only the exact name "_BasePlotDataModel" returns this model. Any other name returns
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if(name=="_BasePlotDataModel") {
                return this;
            }
            return null;
        }

        #region Query Options

        protected Options.IQuerySelectOption _buildQuerySelectOption(IDataFieldDefinition dataFieldDefinition) {
            return _QueryUtility._buildQuerySelectOption(dataFieldDefinition._getDataField());
        }

        protected Options.IQueryOrderByOption _buildQueryOrderByOption(ISortDefinition sortDefinition, IDataFieldDefinition dataFieldDefinition) {
            return _QueryUtility._buildQueryOrderByOption(sortDefinition, dataFieldDefinition._getDataField());
        }

        protected Options.IQueryAggregateOption _buildQueryAggregateOption(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate) {
            return _QueryUtility._buildQueryAggregateOption(dataFieldDefinition._getDataField(), aggregate);
        }

        /// <summary>
        /// Builds aggregate options from five legend encodings: color, shape, size, background
        /// color and lightness. The result keeps that order.
        /// </summary>
        protected List<Options.IQueryAggregateOption> _buildLegendQueryAggregateOptions() {
            var queryAggregateOptions = new List<Options.IQueryAggregateOption>();
            var encodings = _getGenericEncodingsDefinition();
            var legendEncodingDefinitions = new List<IEncodingLegendDefinition> { encodings._getColorEncodingDefinition(), encodings._getShapeEncodingDefinition(), encodings._getSizeEncodingDefinition(), encodings._getBackgroundColorEncodingDefinition(),encodings._getLightnessEncodingDefinition() };
            
            // A null encoding fails both `is` checks and adds nothing. The two checks are
            // independent, so a definition that implements both interfaces contributes options
            // from each.
            foreach(var encodingLegendDefinition in legendEncodingDefinitions) {
                if(encodingLegendDefinition is IValuesNameEncodingLegendDefinition) {
                    var encodingLegendDefinition1 = encodingLegendDefinition as IValuesNameEncodingLegendDefinition;
                    var aggregate = encodingLegendDefinition1._getValuesNameLegendEncodingDefinition()._getAggregate();
                    var dataFieldDefinitions = encodingLegendDefinition1._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions;
                    // A values-name legend adds one option per data field, and every one of those
                    // options shares the legend's single aggregate.
                    foreach (var dataFieldDefinition in dataFieldDefinitions) {
                        queryAggregateOptions.push(_buildQueryAggregateOption(dataFieldDefinition, aggregate));
                    }
                }
                if (encodingLegendDefinition is IAggregateFieldEncodingLegendDefinition) {
                    var encodingLegendDefinition1 = encodingLegendDefinition as IAggregateFieldEncodingLegendDefinition;
                    var aggregate = encodingLegendDefinition1._getAggregateFieldLegendEncodingDefinition()._aggregate;
                    var dataFieldDefinition = encodingLegendDefinition1._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition();
                    queryAggregateOptions.push(_buildQueryAggregateOption(dataFieldDefinition, aggregate));
                }
            }
            return queryAggregateOptions;
        }

        /// <summary>
        /// Adds one option per content encoding, in list order. An empty list gives an empty
        /// result.
        /// </summary>
        protected List<Options.IQueryAggregateOption> _buildContentQueryAggregateOptions(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions) {
            var queryAggregateOptions = new List<Options.IQueryAggregateOption>();
            foreach(var contentEncodingDefinition in contentEncodingDefinitions) {
                queryAggregateOptions.push(_buildQueryAggregateOption(contentEncodingDefinition._getFieldDefinition(), contentEncodingDefinition._aggregate));
            }
            return queryAggregateOptions;
        }

        /// <summary>
        /// These are the options the constructor runs to fill extends.
        /// </summary>
        protected List<Options.IQueryAggregateOption> _buildExtendQueryAggregateOptions() {
            return _buildContentQueryAggregateOptions(_getGenericEncodingsDefinition()._extendEncodingDefinitions);
        }

        protected List<Options.IQueryAggregateOption> _buildDataLabelQueryAggregateOptions() {
            return _buildContentQueryAggregateOptions(_getGenericEncodingsDefinition()._textEncodingDefinitions);
        }

        protected List<Options.IQueryAggregateOption> _buildTooltipQueryAggregateOptions() {
            return _buildContentQueryAggregateOptions(_getGenericEncodingsDefinition()._tooltipEncodingDefinitions);
        }

        /// <summary>
        /// Reads the same text encodings as _buildDataLabelQueryAggregateOptions, so both methods
        /// return equivalent options.
        /// </summary>
        protected List<Options.IQueryAggregateOption> _buildDimensionTextQueryAggregateOptions() {
            return _buildContentQueryAggregateOptions(_getGenericEncodingsDefinition()._textEncodingDefinitions);
        }

        /// <summary>
        /// Returns either an empty list or a list with one option wrapping the filter encoding.
        /// That option gets an empty field list.
        /// </summary>
        protected List<Options.IQueryFilterOption> _buildQueryFilterOptions() {
            var queryFilterOptions = new List<Options.IQueryFilterOption>();
            var filter = _getGenericEncodingsDefinition()._getFilterEncodingDefinition();
            if (filter!=null) {
                queryFilterOptions.push(new _QueryFilterOption(filter, new List<IDataFieldDefinition> { }));
            }
            return queryFilterOptions;
        }

        /// <summary>
        /// Maps one aggregate result row to extend values. An encoding whose key is missing from
        /// the row is skipped, not stored as empty. Example: field Sales with a Sum aggregate and
        /// no alias is looked up under the Sales/Sum key and stored under "Sales".
        /// </summary>
        protected Dictionary<string, DataValueType> _getExtendValues(_Map<string, DataValueType> values) {
            var extendEncodingDefinitions = this._getGenericEncodingsDefinition()._extendEncodingDefinitions;
            var extendMap = new Dictionary<string, DataValueType>();
            foreach (var extendEncodingDefinition in extendEncodingDefinitions) {
                var aggregate = extendEncodingDefinition._aggregate;
                // The key is built from the same field and aggregate that
                // _buildContentQueryAggregateOptions gave the query, so it can find that column in
                // the result row.
                var queryKey = _QueryUtility._buildAggregateFieldKey(extendEncodingDefinition._getFieldDefinition()._getDataField(), aggregate);

                if (values._has(queryKey)) {
                    var value = values._get(queryKey);
                    var alias = extendEncodingDefinition._getAlias();
                    var name = extendEncodingDefinition._getFieldDefinition()._getDataField()._getName();

                    // A non-null alias wins over the field name, which lets two encodings on the
                    // same field be kept apart by their aliases.
                    var key = (alias != null ? alias : name);
                    extendMap.set(key, value);
                }
            }
            return extendMap;
        }
        #endregion Query Options

    }
}
