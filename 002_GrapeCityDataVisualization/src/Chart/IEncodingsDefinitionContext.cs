/*
 * Mutable context shared while encoding definitions are built: the plot definition and data schema
 * are read-only, while each legend, content list and filter slot is settable.
 * IEncodingDefinitionBuilderCallback receives a context of this type, so a builder can read the
 * schema and set these members.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEncodingsDefinitionContext
    {
        IPlotDefinition _plotDefinition { get; }
        IDataSchema _dataSchema { get; }
        IEncodingLegendDefinition _colorEncodingDefinition { get; set; }
        IEncodingLegendDefinition _shapeEncodingDefinition { get; set; }
        IEncodingLegendDefinition _sizeEncodingDefinition { get; set; }
        IEncodingLegendDefinition _backgroundColorEncodingDefinition { get; set; }
        IEncodingLegendDefinition _lightnessEncodingDefinition { get; set; }

        List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; set; }
        List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; set; }
        List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; set; }
        IFilterDefinition _filterEncodingDefinition { get; set; }
    }
}
