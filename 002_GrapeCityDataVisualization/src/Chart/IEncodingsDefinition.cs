/*
 * Read-only set of encodings: legend definitions for color, shape, size, background color and
 * lightness, a filter definition, and lists of text, tooltip and extend content definitions.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEncodingsDefinition
    {
        IEncodingLegendDefinition _getColorEncodingDefinition();
        IEncodingLegendDefinition _getShapeEncodingDefinition();
        IEncodingLegendDefinition _getSizeEncodingDefinition();
        IEncodingLegendDefinition _getBackgroundColorEncodingDefinition();
        IEncodingLegendDefinition _getLightnessEncodingDefinition();
        IFilterDefinition _getFilterEncodingDefinition();

        /// <summary>
        /// These three lists match the settable ones in IEncodingsDefinitionContext by name and
        /// type.
        /// </summary>
        List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; }
        List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; }
        List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; }
    }
}
