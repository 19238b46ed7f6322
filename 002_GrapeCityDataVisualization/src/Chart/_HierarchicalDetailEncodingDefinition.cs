/*
 * Detail encoding definition covering several fields at once. On top of the base group and sort,
 * it holds the ordered field definitions and a separate sort used for data slicing. Both
 * properties have private setters and are set only in the constructor; the builder fills at most
 * one of the two sorts.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _HierarchicalDetailEncodingDefinition : _DetailEncodingDefinition, IHierarchicalDetailEncodingDefinition
    {
        private List<IDataFieldDefinition> fieldDefinitionList;

		public List<IDataFieldDefinition> _dataFieldDefinitions
		{
			get => fieldDefinitionList;
			private set => fieldDefinitionList = value;
		}

		private ISortDefinition sliceSortDefinition;

		public ISortDefinition _dataSliceSortDefinition
		{
			get => sliceSortDefinition;
			private set => sliceSortDefinition = value;
		}


		public _HierarchicalDetailEncodingDefinition(IPlotDefinition plotDefinition, List<IDataFieldDefinition> dataFieldDefinitions, GrapeCity.DataVisualization.Options.Group group, ISortDefinition sortDefinition, ISortDefinition dataSliceSortDefinition)
            : base(plotDefinition, group, sortDefinition)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }
    }
}
