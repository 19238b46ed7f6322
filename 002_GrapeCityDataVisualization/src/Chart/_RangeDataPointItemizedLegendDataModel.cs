/*
 * Itemized legend for aggregate field encodings whose items are numeric ranges; its default
 * initializer is a _RangeLegendInitializer built from this model and its definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IAggregateFieldEncodingLegendDefinition>
    {
        public _RangeDataPointItemizedLegendDataModel(IAggregateFieldEncodingLegendDefinition definition) : base(definition) { }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _RangeLegendInitializer(this, this._definition);
        }
    }
}
