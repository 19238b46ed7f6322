/*
 * Mutable holder for the category, value and detail encoding definitions while Cartesian encodings
 * are assembled.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition { get; set; }
        List<IValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
        List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }
    }
}
