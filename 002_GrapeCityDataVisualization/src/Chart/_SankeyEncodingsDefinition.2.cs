/*
 * Encodings definition that keeps its own category encoding and list of value encodings. The base
 * class handles the color, shape, size, background color, lightness, text, tooltip, extend and
 * filter encodings. The constructor forwards everything except the category and value encodings to
 * the base and stores those two in properties with private setters. Callers read them back through
 * the two getter methods.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>, ISankeyEncodingsDefinition
    {
        public _SankeyEncodingsDefinition(IPlotDefinition owner,
            ISankeyCategoryEncodingDefinition categoryEncodingDefinition,
            List<IAggregateValueEncodingDefinition> valueEncodingDefinitions,
            IEncodingLegendDefinition colorEncodingDefinition,
            IEncodingLegendDefinition shapeEncodingDefinition,
            IEncodingLegendDefinition sizeEncodingDefinition,
            IEncodingLegendDefinition backgroundColorEncodingDefinition,
            IEncodingLegendDefinition lightnessEncodingDefinition,
            List<IAggregateContentEncodingDefinition> textEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> tooltipEncodingDefinitions,
            List<IAggregateContentEncodingDefinition> extendEncodingDefinitions,
            IFilterDefinition filterEncodingDefinition)
            : base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition, textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
        {
            _sankeyCategoryEncodingDefinition = categoryEncodingDefinition;
            _sankeyValueEncodingDefinitions = valueEncodingDefinitions;
        }

        public ISankeyCategoryEncodingDefinition _sankeyCategoryEncodingDefinition { get; private set; }

        /// <summary>
        /// The list reference passed to the constructor is stored directly rather than copied, so
        /// later changes to that list are visible here. Only its first entry is exposed through
        /// _getValueEncodingDefinition.
        /// </summary>
        public List<IAggregateValueEncodingDefinition> _sankeyValueEncodingDefinitions { get; private set; }

        public ISankeyCategoryEncodingDefinition _getCategoryEncodingDefinition()
        {
            return _sankeyCategoryEncodingDefinition;
        }

        /// <summary>
        /// Returns the first value encoding when the list has any entries and null when it is
        /// empty; for a list [a, b] it returns a. The list itself must be non-null, since Count is
        /// read without a check.
        /// </summary>
        public IAggregateValueEncodingDefinition _getValueEncodingDefinition()
        {
            if (_sankeyValueEncodingDefinitions.Count > 0)
                return _sankeyValueEncodingDefinitions[0];
            return null;
        }
    }
}
