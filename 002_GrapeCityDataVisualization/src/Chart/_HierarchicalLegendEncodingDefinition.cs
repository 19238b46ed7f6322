/*
 * Describes a legend for hierarchical plots that is keyed on an ordered list of data field
 * definitions. It creates its own data model, and two such legends can merge only if the base
 * merge check passes and both field lists compare equal.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendEncodingDefinition : _BaseEncodingLegendDefinition, IHierarchicalLegendEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitionList;
        /// <summary>
        /// The base always receives the hierarchical visual type, an empty string and two nulls;
        /// the field list may be null when the builder found no usable fields.
        /// </summary>
        public _HierarchicalLegendEncodingDefinition(IPlotDefinition plotDefinition, LegendType type, List<IDataFieldDefinition> dataFieldDefinitions)
            : base(plotDefinition, type, LegendVisualType.hierarchical, "", null, null)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }
        public List<IDataFieldDefinition> _dataFieldDefinitions
        {
            get
            {
                return this._dataFieldDefinitionList;
            }
            private set
            {
                this._dataFieldDefinitionList = value;
            }
        }
        public override ILegendDataModel _createDataModel()
        {
            return new _HierarchicalDataPointItemizedLegendDataModel(this);
        }
        /// <summary>
        /// Merging needs three things in order: the base check must pass, the other legend must be
        /// hierarchical, and its field list must match this one according to the array comparer.
        /// </summary>
        public override bool _canMergeWith(ILegendDefinition definition)
        {
            if (!(base._canMergeWith(definition)))
            {
                return false;
            }
            if (definition is IHierarchicalLegendEncodingDefinition)
            {
                var hierarchicalLegendDefinition = definition as IHierarchicalLegendEncodingDefinition;
                return _DataFieldDefinitionEqualityComparer._dataFieldDefinitionArrayEqualityComparer._equalsWith(_dataFieldDefinitions, hierarchicalLegendDefinition._dataFieldDefinitions);
            }
            return false;
        }
    }
}
