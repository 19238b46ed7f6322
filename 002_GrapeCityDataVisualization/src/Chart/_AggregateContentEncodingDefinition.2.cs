/*
 * Content encoding that pairs an aggregated data field with an alias. The field and aggregate go
 * to the aggregate-field base, and only the alias is kept here.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateContentEncodingDefinition : _AggregateFieldEncodingDefinition, IAggregateContentEncodingDefinition
    {
        private readonly string _alias;

        public _AggregateContentEncodingDefinition(IDataFieldDefinition dataFieldDefinition, Options.Aggregate aggregate, string alias)
            : base(dataFieldDefinition, aggregate)
        {
            _alias = alias;
        }

        public string _getAlias() => _alias;
    }
}
