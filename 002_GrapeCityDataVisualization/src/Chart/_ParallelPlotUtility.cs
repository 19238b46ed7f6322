/*
 * Helpers for parallel plots. One picks the value encoding that applies to a category value; the
 * other tells whether a plot definition is a parallel plot whose type is "line".
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using Options;
    using TypeScript;

    /// <exclude />
    public class _ParallelPlotUtility
    {
        /// <exclude />
        public static IValueEncodingDefinition _findValueEncodingDefinition(IReadOnlyList<IValueEncodingDefinition> valueDefinitions, IParallelCategoryValueModel categoryValue)
        {
            // When the first definition is a parallel value encoding, it serves every category.
            // Reading `get(0)` expects a non-empty list.
            if (valueDefinitions.get(0) is IParallelValueEncodingDefinition)
            {
                return valueDefinitions.get(0);
            }

            var valueItemDefinition = categoryValue._getValueDataFieldDefinition();
            foreach (var valueDefinition in valueDefinitions)
            {
                if (valueDefinition is IAggregateValueEncodingDefinition)
                {
                    // Otherwise the first aggregate encoding whose field definition equals the
                    // category's value field definition under == is returned, and null is returned
                    // when none matches.
                    if ((valueDefinition as IAggregateValueEncodingDefinition)._fieldDefinition == valueItemDefinition)
                    {
                        return valueDefinition;
                    }
                }
            }
            return null;
        }
        /// <exclude />
        public static bool _isLineParallelPlotDefinition(IPlotDefinition plotDefinition)
        {
            if (plotDefinition is IParallelPlotDefinition)
            {
                // Definitions that are not parallel return false without reading their type.
                return plotDefinition._plotOption.type == "line";
            }
            return false;
        }
    }
}
