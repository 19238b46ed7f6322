/*
 * Itemized legend model for values-name encoding whose only addition is supplying
 * _ValuesNameLegendInitializer as its default initializer.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _ValuesNameDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IValuesNameEncodingLegendDefinition>
    {
        public _ValuesNameDataPointItemizedLegendDataModel(IValuesNameEncodingLegendDefinition definition) : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _ValuesNameLegendInitializer(this, _definition);
        }
    }
}
