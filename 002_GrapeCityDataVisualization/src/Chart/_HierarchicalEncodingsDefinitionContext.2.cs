/*
 * Holds the working state for one hierarchical encodings build by adding detail and value
 * definition lists to the base context; the builder fills these and then passes them into the
 * final definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HierarchicalEncodingsDefinitionContext : _BaseEncodingsDefinitionContext,
		IHierarchicalEncodingsDefinitionContext
	{
		private List<IAggregateValueEncodingDefinition> _valueEncodings;

		public List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions
		{
			get => _valueEncodings;
			set => _valueEncodings = value;
		}

		private List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodings;

		public List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodingDefinitions
		{
			get => _detailEncodings;
			set => _detailEncodings = value;
		}

		public _HierarchicalEncodingsDefinitionContext(IPlotDefinition plotDefinition) : base(plotDefinition)
		{
			// Both lists start empty, so a context read before the builder replaces them never
			// yields null lists.
			_detailEncodingDefinitions = new List<IHierarchicalFieldsDetailEncodingDefinition>();
			_valueEncodingDefinitions = new List<IAggregateValueEncodingDefinition>();
		}
	}
}
