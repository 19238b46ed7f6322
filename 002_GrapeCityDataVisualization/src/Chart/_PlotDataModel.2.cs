/*
 * Abstract base for plot data models. It keeps the data source and plot definition, passes the
 * data source's slices to the base data model, and gives subclasses helpers that turn the plot's
 * encodings into query options. The legend, text and tooltip helpers each produce one aggregate
 * option per encoded field, keyed by the aggregate name, a dot and the field name. The filter
 * helper wraps the filter encoding. Subclasses supply the point list and may override the empty
 * initialization hook.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PlotDataModel : _DataModel, IPlotDataModel
    {
        public abstract List<IPointDataModel> _points();

        private readonly IPlotDefinition _definitionValue;
        protected readonly IDataSource _dataSource;

        public IPlotDefinition _definition()
        {
            return _definitionValue;
        }

        /// <summary>
        /// The data slices are built from the data source during the base constructor call, before
        /// this body stores the source and definition.
        /// </summary>
        public _PlotDataModel(IDataSource dataSource, IPlotDefinition definition) : base(dataSource._buildDataSlices())
        {
            _dataSource = dataSource;
            _definitionValue = definition;
        }

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void _initialize()
        { 
        }

        protected List<QueryAggregateOption> _buildLegendQueryAggregateOptions() 
        {
            var definition = _definition();

            var queryAggregateOptions = new List<QueryAggregateOption>();
            
            var encodingsDefinition = definition._getEncodingsDefinition(); 

            // The five legend channels are checked in a fixed order: color, shape, size,
            // background color, lightness. The options follow that order, and entries of other
            // kinds, including null, match neither branch and are skipped.
            var legendDefinitions = new List<IEncodingLegendDefinition>
            {
                encodingsDefinition._getColorEncodingDefinition(),
                encodingsDefinition._getShapeEncodingDefinition(),
                encodingsDefinition._getSizeEncodingDefinition(),
                encodingsDefinition._getBackgroundColorEncodingDefinition(),
                encodingsDefinition._getLightnessEncodingDefinition(),
            };
            
            foreach (var legendDefinition in legendDefinitions)
            {
                if (legendDefinition is IDataFieldsLegendEncodingDefinition dataFieldsLegendDefinition) 
                {
                    var aggregate = dataFieldsLegendDefinition._getAggregate();

                    foreach (var dataFieldDefinition in dataFieldsLegendDefinition._getDataFieldDefinitions()) 
                    {
                        // The key is the aggregate's _toString text, a dot and the field name;
                        // every field of a multi-field legend shares the one aggregate.
                        string aggregateField = aggregate._toString() + "." + dataFieldDefinition._dataField._name;
                        queryAggregateOptions.push(new QueryAggregateOption(dataFieldDefinition, aggregate, aggregateField));
                    }
                }
                else if (legendDefinition is IAggregateFieldLegendDefinition aggregateFieldLegendDefinition)
                {
                    var aggregate = aggregateFieldLegendDefinition._aggregate;
                    var field = aggregateFieldLegendDefinition._getFieldDefinition();
                    string aggregateField = aggregate._toString() + "." + field._dataField._name;
                    queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, aggregateField));
                }
            }
            return queryAggregateOptions;
        }

        protected List<QueryAggregateOption> _buildTextQueryAggregateOptions() 
        {
            var queryAggregateOptions = new List<QueryAggregateOption>();

            var encodingsDefinition = _definition()._getEncodingsDefinition();

            // One option per text encoding, in list order; an empty list gives an empty result.
            foreach (var textDefinition in encodingsDefinition._textEncodingDefinitions)
            {
                var aggregate = textDefinition._aggregate;
                var field = textDefinition._getFieldDefinition();
                string aggregateField = aggregate._toString() + "." + field._dataField._name;
                queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, aggregateField));
            }

            return queryAggregateOptions;
        }

        protected List<QueryAggregateOption> _buildTooltipQueryAggregateOptions()
        {
            var queryAggregateOptions = new List<QueryAggregateOption>();

            var encodingsDefinition = _definition()._getEncodingsDefinition();

            // Same key scheme as the text helper, applied to each tooltip encoding in order.
            foreach (var tooltipDefinition in encodingsDefinition._tooltipEncodingDefinitions)
            {
                var aggregate = tooltipDefinition._aggregate;
                var field = tooltipDefinition._getFieldDefinition();
                string aggregateField = aggregate._toString() + "." + field._dataField._name;
                queryAggregateOptions.push(new QueryAggregateOption(field, aggregate, aggregateField));
            }

            return queryAggregateOptions;
        }

        protected List<QueryFilterOption> _buildQueryFilterOptions()
        {
            var queryFilterOptions = new List<QueryFilterOption>();

            var encodingsDefinition = _definition()._getEncodingsDefinition();

            var filterDefinition = encodingsDefinition._getFilterEncodingDefinition();
            // With no filter encoding the list is empty; otherwise it holds exactly one option
            // with an empty field list.
            if (filterDefinition != null)
            {
                queryFilterOptions.push(new QueryFilterOption(filterDefinition, new List<IDataFieldDefinition>()));
            }
            return queryFilterOptions;
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
