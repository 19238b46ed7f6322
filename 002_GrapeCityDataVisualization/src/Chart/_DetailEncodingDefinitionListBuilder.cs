/*
 * Builds the list of detail encoding definitions for a plot by trying an ordered chain of builders
 * on each option. For each option the first builder that returns non-null wins, and options no
 * builder accepts are dropped. The flag fixed at construction limits the work to the first option
 * only.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _DetailEncodingDefinitionListBuilder : IDetailEncodingDefinitionListBuilder
    {
        /// <summary>
        /// Order matters here: an earlier builder takes precedence over a later one for the same
        /// option.
        /// </summary>
        private readonly List<IDetailEncodingDefinitionBuilder> _detailEncodingDefinitionBuilders;
        private readonly bool _onlyChooseFirstDefinition;

		public _DetailEncodingDefinitionListBuilder(List<IDetailEncodingDefinitionBuilder> detailEncodingDefinitionBuilders, bool onlyChooseFirstDefinition = false)
        {
            this._detailEncodingDefinitionBuilders = detailEncodingDefinitionBuilders;
            this._onlyChooseFirstDefinition = onlyChooseFirstDefinition;
        }

        /// <summary>
        /// _buildDetailEncodingDefinition
        /// </summary>
		protected IDetailEncodingDefinition _buildDetailEncodingDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IDetailEncodingOption option)
        {
            // Stops at the first non-null result; if every builder returns null, or the builder
            // list is empty, the option yields null.
            foreach (IDetailEncodingDefinitionBuilder _for_item in this._detailEncodingDefinitionBuilders)
            {
                IDetailEncodingDefinition definition = _for_item._buildDetailEncodingDefinition(plotDefinition, option);
                if (definition != null)
                {
                    return definition;
                }
            }
            return null;
        }

        /// <summary>
        /// _buildDetailEncodingDefinitions
        /// </summary>
		public virtual List<IDetailEncodingDefinition> _buildDetailEncodingDefinitions(IPlotDefinition plotDefinition, List<GrapeCity.DataVisualization.Options.IDetailEncodingOption> encodingOptions)
        {
            List<IDetailEncodingDefinition> definitions = new List<IDetailEncodingDefinition>();
            // In this mode options after index 0 are ignored even when the first one builds to
            // null, so the result holds at most one entry. For example, with options a and b where
            // a cannot be built, the list comes back empty rather than holding b's definition.
            if (this._onlyChooseFirstDefinition)
            {
                if (encodingOptions.Count > 0)
                {
                    IDetailEncodingDefinition definition = _buildDetailEncodingDefinition(plotDefinition, ArrayExtension.get(encodingOptions, 0));
                    if (definition != null)
                    {
                        ArrayExtension.push(definitions, definition);
                    }
                }
            }
            else
            {
                // Here the result keeps option order but skips options that cannot be built, so
                // its length can be less than encodingOptions.Count and indexes need not line up
                // with the options.
                foreach (GrapeCity.DataVisualization.Options.IDetailEncodingOption _for_item in encodingOptions)
                {
                    IDetailEncodingDefinition definition = _buildDetailEncodingDefinition(plotDefinition, _for_item);
                    if (definition != null)
                    {
                        ArrayExtension.push(definitions, definition);
                    }
                }
            }
            // Never null; an empty option list gives an empty list.
            return definitions;
        }

    }
}
