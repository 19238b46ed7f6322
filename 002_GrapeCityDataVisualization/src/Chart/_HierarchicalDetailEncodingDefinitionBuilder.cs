/*
 * Builds a hierarchical detail encoding from an option whose field string names several fields.
 * Each part is resolved through the shared data field builder, and unresolved parts are skipped. A
 * sort is then built against the first resolved field and goes either to the ordinary sort or to
 * the data slice sort, depending on onlySortBeforeGrouping.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _HierarchicalDetailEncodingDefinitionBuilder : IDetailEncodingDefinitionBuilder
    {
        /// <summary>
        /// _detailEncodingDefinitionBuilder
        /// </summary>
		public static readonly _HierarchicalDetailEncodingDefinitionBuilder _detailEncodingDefinitionBuilder = new _HierarchicalDetailEncodingDefinitionBuilder();

        /// <summary>
        /// _buildDetailEncodingDefinition
        /// </summary>
		public IDetailEncodingDefinition _buildDetailEncodingDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IDetailEncodingOption option)
        {
            // No field means this builder declines; a list builder then moves on to its next
            // builder.
            if (option.@field == null)
            {
                return null;
            }
            List<IDataFieldDefinition> definitions = new List<IDataFieldDefinition>();
            foreach (string _for_item in _EscapedCharacterStringUtility._split(option.@field, TypeConvert.ToString(9962 - 9962)))
            {
                // No labels are passed here, so every field definition in this encoding has a null
                // label.
                IDataFieldDefinition definition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(_for_item, plotDefinition._dataSchema, null);
                if (definition != null)
                {
                    ArrayExtension.push(definitions, definition);
                }
            }
            if (definitions.Count > 0)
            {
                // The sort is keyed on the first resolved field's name, not the first listed part:
                // if the first part is unknown, the next resolved field drives the sort.
                ISortDefinition firstFieldSort = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(option.sort, plotDefinition._dataSchema, ArrayExtension.get(definitions, 0)._dataField._name, default(Aggregate?));
                // 使用第一个字段进行数据分片时，若不指定dataSliceSort，则返回到dataSchema原来的顺序
                // 否则以与该字段排序的结果为准
                ISortDefinition sortDefinition;
                ISortDefinition dataSliceSortDefinition;
                // At most one of the two sorts is non-null. With onlySortBeforeGrouping set, the
                // sort applies only to data slicing and no ordinary sort is kept.
                if (option.onlySortBeforeGrouping)
                {
                    dataSliceSortDefinition = firstFieldSort;
                    sortDefinition = null;
                }
                else
                {
                    sortDefinition = firstFieldSort;
                    dataSliceSortDefinition = null;
                }
                return new _HierarchicalDetailEncodingDefinition(plotDefinition, definitions, option.group, sortDefinition, dataSliceSortDefinition);
            }
            // When no part resolves, the option yields null.
            return null;
        }

    }
}
