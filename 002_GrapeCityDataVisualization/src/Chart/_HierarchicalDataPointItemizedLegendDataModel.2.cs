/*
 * Itemized legend data model for hierarchical field encodings. It differs from its base only by
 * supplying, as the default initializer, a _HierarchicalLegendInitializer built from this model
 * and its definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IHierarchicalFieldEncodingLegendDefinition>
    {
        public _HierarchicalDataPointItemizedLegendDataModel(IHierarchicalFieldEncodingLegendDefinition encodingDefinition) : base(encodingDefinition)
        {

        }
        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _HierarchicalLegendInitializer(this, _definition);
        }
    }
}
