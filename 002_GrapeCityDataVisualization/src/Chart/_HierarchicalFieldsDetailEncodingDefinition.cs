/*
 * Detail encoding over a list of data fields. It adds a data-slice sort beside the sort definition
 * kept by the detail base. The list and both sorts are stored as passed and cannot be replaced
 * after construction.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalFieldsDetailEncodingDefinition : _DetailEncodingDefinition, IHierarchicalFieldsDetailEncodingDefinition
    {
        public _HierarchicalFieldsDetailEncodingDefinition(
            List<IDataFieldDefinition> dataFieldDefinitions, 
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition)
            : base(sortDefinition)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }

        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }
        public ISortDefinition _dataSliceSortDefinition { get; private set; }
    }
}
