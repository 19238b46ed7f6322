/*
 * Itemized legend data model for values-name encoding legends. The only behavior it adds is
 * choosing _ValuesNameLegendInitializer as its default initializer.
 */
using System.ComponentModel.Design.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IValuesNameEncodingLegendDefinition>
    {
        public _ValuesNameDataPointItemizedLegendDataModel(IValuesNameEncodingLegendDefinition definition)
            : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _ValuesNameLegendInitializer(this, _definition);
        }
    }
}
