/*
 * Builds an ordered list of field definitions from one encoding option whose field string lists
 * several fields, pairing each field with the label at the same position. Fields that cannot be
 * resolved are dropped, and the list is reversed before it is returned.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _HierarchicalDataFieldDefinitionListBuilder
    {
        /// <summary>
        /// _dataFieldDefinitionListBuilder
        /// </summary>
		public static readonly _HierarchicalDataFieldDefinitionListBuilder _dataFieldDefinitionListBuilder = new _HierarchicalDataFieldDefinitionListBuilder();

        /// <summary>
        /// _buildHierarchicalDataFieldDefinitionList
        /// </summary>
		public List<IDataFieldDefinition> _buildHierarchicalDataFieldDefinitionList(GrapeCity.DataVisualization.Options.IEncodingOption encodingOption, IDataSchema dataSchema)
        {
            List<IDataFieldDefinition> definitions = new List<IDataFieldDefinition>();
            List<string> fields = _EscapedCharacterStringUtility._split(encodingOption.@field, TypeConvert.ToString(9962 - 9962));
            // A null label gives an empty list, so every field gets a null label; with fewer
            // labels than fields, the extra fields get null. Labels use the string's own split,
            // not the escaping split used for fields.
            List<string> labels = ((encodingOption.label == null) ? (false) : (true)) ? (encodingOption.label.split(TypeConvert.ToString(9962 - 9962))) : new List<string>();
            for (int index = 0; index < fields.Count; index++)
            {
                IDataFieldDefinition definition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(ArrayExtension.get(fields, index), dataSchema, index < labels.Count ? ArrayExtension.get(labels, index) : null);
                if (definition != null)
                {
                    ArrayExtension.push(definitions, definition);
                }
            }
            // Reversal happens after filtering. For fields a, b, c with b unresolved, the result
            // is c then a, and each keeps the label from its original position.
            ArrayExtension.reverse(definitions);
            return definitions;
        }

    }
}
