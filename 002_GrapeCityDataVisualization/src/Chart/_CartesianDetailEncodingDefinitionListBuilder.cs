/*
 * Builds the ordered list of detail encoding definitions for cartesian plots, using a
 * single-data-field detail builder handed to the base class. Each option goes through the
 * inherited single-definition build, and results that are null or not single-data-field
 * definitions are dropped. Cluster and stack group definitions share one slot, so only the first
 * of either kind is kept. A mirror group definition is kept once and placed at the front, and all
 * other definitions are appended in option order.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianDetailEncodingDefinitionListBuilder : _DetailEncodingDefinitionListBuilder
    {
        public _CartesianDetailEncodingDefinitionListBuilder() : base(new List<IDetailEncodingDefinitionBuilder> {
            _SingleDataFieldDetailEncodingDefinitionBuilder._detailEncodingDefinitionBuilder
        }, true)
        {
        }
        public static readonly _CartesianDetailEncodingDefinitionListBuilder _detailEncodingDefinitionListBuilder = new _CartesianDetailEncodingDefinitionListBuilder();
        public override List<IDetailEncodingDefinition> _buildDetailEncodingDefinitions(IPlotDefinition plotDefinition, List<IDetailEncodingOption> encodingOptions)
        {
            var detailEncodingDefinitions = new List<IDetailEncodingDefinition>();
            // Null or empty options give an empty list, never null.
            if (encodingOptions != null && encodingOptions.Count > 0)
            {
                foreach (var encodingOption in encodingOptions)
                {
                    var detailEncodingDefinition = _buildDetailEncodingDefinition(plotDefinition, encodingOption);
                    if (detailEncodingDefinition != null)
                    {
                        if (detailEncodingDefinition is ISingleDataFieldDetailEncodingDefinition encodingDefinition)
                        {
                            if (encodingDefinition is IClusterGroupDetailEncodingDefintion || encodingDefinition is IStackGroupDetailEncodingDefintion)
                            {
                                // Example: options [stack A, cluster B] keep only stack A, because
                                // B finds a stack group already in the list.
                                if (detailEncodingDefinitions.some(a => a is IClusterGroupDetailEncodingDefintion || a is IStackGroupDetailEncodingDefintion))
                                {
                                    continue;
                                }
                                detailEncodingDefinitions.push(encodingDefinition);
                            }
                            else
                            {
                                if (encodingDefinition is IMirrorGroupDetailEncodingDefinition)
                                {
                                    if (!detailEncodingDefinitions.some(a => a is IMirrorGroupDetailEncodingDefinition))
                                    {
                                        // Unshift puts the mirror group first even when other
                                        // definitions were added before it; any later mirror group
                                        // is ignored.
                                        detailEncodingDefinitions.unshift(encodingDefinition);
                                    }
                                }
                                else
                                {
                                    detailEncodingDefinitions.push(encodingDefinition);
                                }
                            }
                        }
                    }
                }
            }
            return detailEncodingDefinitions;
        }
    }
}
