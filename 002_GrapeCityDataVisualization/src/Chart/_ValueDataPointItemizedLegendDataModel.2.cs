/*
 * Itemized legend model for distinct-value groupings. It makes a _ValueLegendInitializer, built
 * from this model and its definition, the default initializer, and it has a settable symbol
 * definition iterator property.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A group of same value points  
    /// </summary>
    public class _ValueDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IAggregateFieldEncodingLegendDefinition>
    {
        public ISymbolDefinitionIterator __symbolDefinitionIterator { get; set; }
        public _ValueDataPointItemizedLegendDataModel(IAggregateFieldEncodingLegendDefinition definition) :base(definition)
        {


        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _ValueLegendInitializer(this, _definition);
        }
    }
}
