/*
 * Defines a sankey plot's encodings. The base class keeps the owner, the color, shape, size,
 * background color and lightness legend definitions, the text, tooltip and extend content lists,
 * and the filter. The sankey category encoding and the value encoding list are kept in this class
 * and read back through the two getter methods. The properties have private setters, so both are
 * set only by the constructor.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyEncodingsDefinition : _BaseEncodingsDefinition<IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition, IEncodingLegendDefinition>
            , ISankeyEncodingsDefinition
    {
        public _SankeyEncodingsDefinition(
            IPlotDefinition owner,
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
            : base(owner, colorEncodingDefinition, shapeEncodingDefinition, sizeEncodingDefinition, backgroundColorEncodingDefinition, lightnessEncodingDefinition,
                  textEncodingDefinitions, tooltipEncodingDefinitions, extendEncodingDefinitions, filterEncodingDefinition)
        {
            // The category and value encodings stay in this class, because the base constructor
            // takes only the legend, content and filter arguments.
            _sankeyCategoryEncodingDefinition = categoryEncodingDefinition;
            _sankeyValueEncodingDefinitions = valueEncodingDefinitions;
        }

        public ISankeyCategoryEncodingDefinition _sankeyCategoryEncodingDefinition { get; private set; }
        public List<IAggregateValueEncodingDefinition> _sankeyValueEncodingDefinitions { get; private set; }

        /// <summary>
        /// Returns the stored category encoding exactly as the constructor received it.
        /// </summary>
        public ISankeyCategoryEncodingDefinition _getCategoryEncodingDefinition()
        {
            return _sankeyCategoryEncodingDefinition;
        }

        /// <summary>
        /// Only the first value encoding is returned. With two entries, the one at index 0 comes
        /// back and the second is ignored. With an empty list, the method returns null.
        /// </summary>
        public IAggregateValueEncodingDefinition _getValueEncodingDefinition()
        {
            if (_sankeyValueEncodingDefinitions.Count > 0)
            {
                return _sankeyValueEncodingDefinitions.get(0);
            }

            return null;
        }
    }
}
