/*
 * Pairs a data field definition with an aggregate, both set once in the constructor. The aggregate
 * can be read by anyone but set only inside this class, and the field definition is reached
 * through _getFieldDefinition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _AggregateFieldEncodingDefinition : IAggregateFieldEncodingDefinition
    {
        public _AggregateFieldEncodingDefinition(IDataFieldDefinition dataFieldDefinition, Aggregate aggregate)
        {
            this._dataFieldDefinition = dataFieldDefinition;
            this._aggregate = aggregate;
        }

        public Aggregate _aggregate { get; private set; }

        protected readonly IDataFieldDefinition _dataFieldDefinition;

        public IDataFieldDefinition _getFieldDefinition()
        {
            return this._dataFieldDefinition;
        }
    }
}
