/*
 * Builds a detail encoding for a single data field. The sort is built from the option's whole
 * field string, and only the first split part is resolved as the field, labeled with the first
 * label part if there is one. The option's group picks the subclass: Cluster, Stack and Mirror
 * each get their own type, and any other value gets the plain single-field definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _SingleDataFieldDetailEncodingDefinitionBuilder : IDetailEncodingDefinitionBuilder
    {
        /// <summary>
        /// _detailEncodingDefinitionBuilder
        /// </summary>
		public static readonly _SingleDataFieldDetailEncodingDefinitionBuilder _detailEncodingDefinitionBuilder = new _SingleDataFieldDetailEncodingDefinitionBuilder();

        /// <summary>
        /// _buildDetailEncodingDefinition
        /// </summary>
		public IDetailEncodingDefinition _buildDetailEncodingDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IDetailEncodingOption option)
        {
            if (option.@field == null)
            {
                return null;
            }
            GrapeCity.DataVisualization.Options.ISortEncodingOption sortEncodingOption = option.sort;
            // The sort is built before the split, so it receives the unsplit field string while
            // only the first part becomes the field definition.
            ISortDefinition sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(sortEncodingOption, plotDefinition._dataSchema, option.@field, default(Aggregate?));
            List<string> fields = _EscapedCharacterStringUtility._split(option.@field, TypeConvert.ToString(9962 - 9962));
            // Labels use the string's own split, and only the first label is ever used.
            List<string> labels = ((option.label == null) ? (false) : (true)) ? (option.label.split(TypeConvert.ToString(9962 - 9962))) : new List<string>();
            if (fields.Count > 0)
            {
                IDataFieldDefinition dataFieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(ArrayExtension.get(fields, 0), plotDefinition._dataSchema, labels.Count > 0 ? ArrayExtension.get(labels, 0) : null);
                // An unknown first field returns null even when later parts name valid fields.
                if (dataFieldDefinition != null)
                {
                    switch (option.group)
                    {
                        case GrapeCity.DataVisualization.Options.Group.Cluster:
                            return new _ClusterGroupDetailEncodingDefinition(plotDefinition, dataFieldDefinition, option.group, option.excludeNulls, sortDefinition);
                        case GrapeCity.DataVisualization.Options.Group.Stack:
                            return new _StackGroupDetailEncodingDefinition(plotDefinition, dataFieldDefinition, option.group, option.excludeNulls, sortDefinition);
                        case GrapeCity.DataVisualization.Options.Group.Mirror:
                            return new _MirrorGroupDetailEncodingDefinition(plotDefinition, dataFieldDefinition, option.group, option.excludeNulls, sortDefinition);
                        // Any other group value keeps the base type, which still stores that group
                        // value.
                        default:
                            return new _SingleDataFieldDetailEncodingDefinition(plotDefinition, dataFieldDefinition, option.group, option.excludeNulls, sortDefinition);
                    }
                }
            }
            // Returns null when the field string splits into no parts or the first part does not
            // resolve.
            return null;
        }

    }
}
