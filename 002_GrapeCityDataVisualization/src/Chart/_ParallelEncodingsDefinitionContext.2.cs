/*
 * Carries the parallel-specific results between the builder's steps, on top of the shared context
 * state. Detail and value lists start empty, and the category stays null until the builder sets
 * it.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelEncodingsDefinitionContext : _BaseEncodingsDefinitionContext, IParallelEncodingsDefinitionContext
	{
		public _ParallelEncodingsDefinitionContext(IPlotDefinition plotDefinition)
			: base(plotDefinition)
		{
			this._detailEncodingDefinitions = new List<ISingleFieldDetailEncodingDefinition>();
			this._valueEncodingDefinitions = new List<IValueEncodingDefinition>();
		}

		public ISingleFieldCategoryEncodingDefinition _categoryEncodingDefinition { get; set; }

		public List<IValueEncodingDefinition> _valueEncodingDefinitions { get; set; }

		public List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }
	}
}
