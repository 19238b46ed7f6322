/*
 * Provides static helpers for parallel plots. One helper finds the value encoding that applies to
 * a category value; the other tells whether a plot definition is a parallel plot of type "line".
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotUtility
    {
        public static IValueEncodingDefinition _findValueEncodingDefinition(IReadOnlyList<IValueEncodingDefinition> valueDefinitions, IParallelCategoryValueModel categoryValue)
        {
            // The list must be non-empty, because its first element is read directly. A parallel
            // value encoding in first place is returned for every category value.
            if (valueDefinitions[0] is IParallelValueEncodingDefinition)
            {
                return valueDefinitions[0];
            }

            var valueDataFieldDefinition = categoryValue._getValueDataFieldDefinition();

            IValueEncodingDefinition result = null;
            // Otherwise the first aggregate encoding whose field definition equals the category
            // value's value field definition is returned, or null if none matches.
            foreach (var valueEncodingDefinition in valueDefinitions)
            {
                if (valueEncodingDefinition is IAggregateValueEncodingDefinition && (((IAggregateValueEncodingDefinition)valueEncodingDefinition)._fieldDefinition == valueDataFieldDefinition))
                {

                    result = (valueEncodingDefinition);
                    break;
                }
            }
            return result;
        }

        public static bool _isLineParallelPlotDefinition(IPlotDefinition plotDefinition)
        {
            // Anything that is not a parallel plot definition gives false, whatever its type
            // string.
            return (plotDefinition is IParallelPlotDefinition) ? ((plotDefinition._plotOption).type == "line") : false;
        }
    }
}
