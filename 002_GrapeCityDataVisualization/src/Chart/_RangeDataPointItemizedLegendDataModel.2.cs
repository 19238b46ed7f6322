/*
 * Itemized legend model for range groupings. Its only override makes a _RangeLegendInitializer,
 * built from this model and its definition, the default initializer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A group of same range points  
    /// </summary>
    public class _RangeDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IAggregateFieldEncodingLegendDefinition>
    {
        public _RangeDataPointItemizedLegendDataModel(IAggregateFieldEncodingLegendDefinition definition)
            : base(definition)
        {



        }
        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _RangeLegendInitializer(this, _definition);
        }
    }

    
}
