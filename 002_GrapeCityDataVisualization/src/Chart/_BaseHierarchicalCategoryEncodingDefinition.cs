/*
 * Abstract category encoding built from a list of data fields. It forwards null exclusion, filter
 * and both sort settings to the category base. The list is stored by reference, so the caller's
 * later changes to it are visible here.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseHierarchicalCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, IHierarchicalCategoryEncodingDefinition
    {
        public _BaseHierarchicalCategoryEncodingDefinition(
            List<IDataFieldDefinition> dataFieldDefinitions,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition)
            : base(excludeNulls, filterDefinition, sortDefinition, dataSliceSortDefinition)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }
    }
}
