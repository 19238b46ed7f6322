/*
 * Provides the base for hierarchical plots, such as tree-like layouts, with an empty default
 * encodings definition and a hierarchical data model type. Its encoding step takes only the first
 * value encoding and the first detail encoding, and keeps each one only if it has the aggregate or
 * hierarchical kind. Otherwise the corresponding accessor returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _HierarchicalPlotDefinition<TLayoutDefinition> : _BasePlotDefinition<TLayoutDefinition, IHierarchicalEncodingsDefinition>, IHierarchicalPlotDefinition where TLayoutDefinition : class, ILayoutDefinition
    {
        /// <summary>
        /// Remains null until _buildEncodings finds an aggregate value encoding in position zero.
        /// </summary>
        IAggregateValueEncodingDefinition _aggregateValueDefinition;
        IHierarchicalDetailEncodingDefinition _hierarchicalDetailDefinition;
        public IAggregateValueEncodingDefinition _valueDefinition()
        {
            return this._aggregateValueDefinition;
        }
        public IHierarchicalDetailEncodingDefinition _detailDefinition()
        {
            return this._hierarchicalDetailDefinition;
        }
        /// <summary>
        /// Empty lists and null members stand for a plot with no encodings, so code that reads the
        /// lists finds them empty rather than null.
        /// </summary>
        protected override IHierarchicalEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            return new _HierarchicalEncodingsDefinition(new List<IDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), null, null, null, null, null, new List<IAggregateFieldEncodingDefinition>(), new List<IAggregateFieldEncodingDefinition>(), null);
        }
        /// <summary>
        /// Any value or detail encodings after the first are ignored, and a first entry of the
        /// wrong kind leaves the field as it was.
        /// </summary>
        protected void _buildEncodings()
        {
            var encodingsDefinition = _encodingsDefinition;
            if (encodingsDefinition._valueEncodingDefinitions != null &&
                encodingsDefinition._valueEncodingDefinitions.Count > 0)
            {
                var valueEncodingDefinition = encodingsDefinition._valueEncodingDefinitions[0];
                if (valueEncodingDefinition is IAggregateValueEncodingDefinition)
                {
                    this._aggregateValueDefinition = valueEncodingDefinition as IAggregateValueEncodingDefinition;
                }
            }
            if (encodingsDefinition._detailEncodingDefinitions != null &&
                encodingsDefinition._detailEncodingDefinitions.Count > 0)
            {
                var detailEncodingDefinition = encodingsDefinition._detailEncodingDefinitions[0];
                if (detailEncodingDefinition is IHierarchicalDetailEncodingDefinition)
                {
                    this._hierarchicalDetailDefinition = detailEncodingDefinition as IHierarchicalDetailEncodingDefinition;
                }
            }
        }
        public override string _getDataModelType()
        {
            // Signals that the data model is built from a hierarchy, matching the hierarchical
            // data builder.
            return "hierarchy";
        }
    }
}
