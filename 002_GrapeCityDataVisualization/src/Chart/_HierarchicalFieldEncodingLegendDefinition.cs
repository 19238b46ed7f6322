/*
 * Defines an itemized legend for the field encoding of a hierarchical plot. The constructor fixes
 * the visual type as itemized, an accessor exposes the stored encoding, and the data model is
 * built from this definition. Merging with another legend needs three things: the base check
 * passes, both legends have the same plot definition, and their data field definitions compare
 * equal as arrays.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalFieldEncodingLegendDefinition : _BaseEncodingLegendDefinition<IHierarchicalFieldLegendEncodingDefinition>, IHierarchicalFieldEncodingLegendDefinition
    {
        public _HierarchicalFieldEncodingLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, IHierarchicalFieldLegendEncodingDefinition encodingDefinition)
            : base(plotDefinition, legendType, _LegendVisualType.Itemized, encodingDefinition)
        {
        }

        public IHierarchicalFieldLegendEncodingDefinition _getHierarchicalFieldLegendEncodingDefinition()
        {
            return _encodingDefinition;
        }

        public override ILegendDataModel _createDataModel()
        {
            return new _HierarchicalDataPointItemizedLegendDataModel(this);
        }

        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!base._canMergeWith(definition))
            {
                return false;
            }

            // Legends from different plot definitions never merge, even when their fields match.
            if (_owner != definition._getPlotDefinition())
            {
                return false;
            }

            if (!(definition is IHierarchicalFieldEncodingLegendDefinition))
            {
                return false;
            }

            var d1 = _getHierarchicalFieldLegendEncodingDefinition();

            var d2 = (definition as IHierarchicalFieldEncodingLegendDefinition)._getHierarchicalFieldLegendEncodingDefinition();

            // Only the arrays of data field definitions decide the final result; no other encoding
            // setting is compared here.
            return _DataFieldDefinitionEqualityComparer._dataFieldDefinitionArrayEqualityComparer._equalsWith(d1._dataFieldDefinitions, d2._dataFieldDefinitions);
        }
    }
}
