/*
 * Category encoding over several data field definitions held in one list, in addition to the null,
 * filter and sort settings kept by the base category encoding.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalCategoryEncodingDefinition : _CategoryEncodingDefinition, IHierarchicalCategoryEncodingDefinition
    {
        public _HierarchicalCategoryEncodingDefinition(
            IPlotDefinition plotDefinition,
            List<IDataFieldDefinition> dataFieldDefinitions,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition) : base(plotDefinition, excludeNulls, filterDefinition, sortDefinition, dataSliceSortDefinition)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        /// <summary>
        /// The list reference from the constructor is stored directly, so later changes to that
        /// list are visible here.
        /// </summary>
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }
    }
}
