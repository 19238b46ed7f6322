/*
 * Itemized legend data model for overlay legends; its only change is a default initializer of type
 * _OverlayLegendInitializer, built from this model and its definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemizedLegendDataModel : _BaseItemizedLegendDataModel<IOverlayLegendDefinition>
    {
        public _OverlayItemizedLegendDataModel(IOverlayLegendDefinition definition) : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _OverlayLegendInitializer(this, this._definition);
        }
    }
}
