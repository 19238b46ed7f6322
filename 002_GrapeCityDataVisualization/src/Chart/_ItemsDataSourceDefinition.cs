/*
 * Turns the values of a data option into an item-based data source, and builds the queries and
 * derived sources that work on it. _buildDataSource copies the values into dictionaries, derives a
 * schema from them and indexes every item. _buildDataSourceWithSlices rebuilds a source that
 * shares the slice owner's items and schema but keeps only the slice's indexes. _buildQuery passes
 * the stored aggregator and filters to a query over such a source.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsDataSourceDefinition : IDataSourceDefinition, IWithDateStringParser
    {
        private IAggregator aggregator;
        readonly IFilter _categoryFilter;
        readonly IFilter _valueFilter;
        readonly IDateStringParser _dateStringParser;

        public _ItemsDataSourceDefinition(IDataOption option, IAggregator aggregator, IFilter categoryFilter, IFilter valueFilter, IDateStringParser dateStringParser)
        {
            this.aggregator = aggregator;

            this._categoryFilter = categoryFilter;
            this._valueFilter = valueFilter;
            this._dateStringParser = dateStringParser;
        }

        /// <summary>
        /// Returns an empty list for null input and skips null entries, so the result can be
        /// shorter than the input. Each remaining value becomes a dictionary that maps its property
        /// names to their values.
        /// </summary>
        List<object> _parseDataValues(List<object> dataValues)
        {
            if (dataValues == null)
            {
                return new List<object>();
            }

            List<object> items = new List<object>();

            foreach (object dataValue in dataValues)
            {
                if (dataValue == null)
                {
                    continue;
                }

                Dictionary<string, object> item = new Dictionary<string, object>();
                foreach (string propertyName in _Utility._getPropertyNames(dataValue, true))
                {
                    item.set(propertyName, _Utility._getPropertyValue(dataValue, propertyName));
                }

                items.push(item);
            }

            return items;
        }

        public IDataSource _buildDataSource(IDataOption dataOption)
        {
            // schema
            _DataSchemaBuilder builder = new _DataSchemaBuilder();
            List<object> items = this._parseDataValues(dataOption.values);
            IDataSchema schema = builder._buildDataSchema(items, dataOption);
            
            // Null indexes make the new source select every parsed item.
            return new _ItemsDataSource(this, schema, items, null);
        }

        public IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices)
        {
            if (dataSlices is _ItemsDataSlices)
            {
                return new _ItemsDataSource(this,
                    (dataSlices as _ItemsDataSlices)._itemsDataSource._schema,
                    (dataSlices as _ItemsDataSlices)._itemsDataSource._items,
                    (dataSlices as _ItemsDataSlices)._indexes);
            }

            // Slices of any other kind yield null.
            return null;
        }

        public IQuery _buildQuery(IDataSource dataSource)
        {
            if(dataSource is _ItemsDataSource)
            {
                return new _ItemsQuery(dataSource as _ItemsDataSource, this.aggregator, _categoryFilter, _valueFilter);
            }
            // Sources of any other kind yield no query, so callers need an _ItemsDataSource here.
            return null;
        }

        public IDateStringParser _getDateStringParser()
        {
            return _dateStringParser;
        }
    }
}
