using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base category encoding definition.
    /// </summary>
    public abstract class _BaseCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
        /// <summary>
        /// Should exclude nulls.
        /// </summary>
        public bool _excludeNulls { get; private set; }

        /// <summary>
        /// Filter definition.
        /// </summary>
        public IFilterDefinition _filterDefinition { get; private set; }

        /// <summary>
        /// Sort definition.
        /// </summary>
        public ISortDefinition _sortDefinition { get; private set; }

        /// <summary>
        /// Sort definition for data slice.
        /// </summary>
        public ISortDefinition _dataSliceSortDefinition { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_BaseCategoryEncodingDefinition"/> class.
        /// </summary>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        /// <param name="dataSliceSortDefinition">Sort definition for data slice.</param>
        public _BaseCategoryEncodingDefinition(
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition)
        {
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }
    }

    /// <summary>
    /// Represents base definition for category encoding with hierarchical fields.
    /// </summary>
    public abstract class _BaseHierarchicalCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, IHierarchicalCategoryEncodingDefinition
    {
        /// <summary>
        /// Data field list.
        /// </summary>
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_BaseHierarchicalCategoryEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinitions">Data field list.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        /// <param name="dataSliceSortDefinition">Sort definition for data slice.</param>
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
    }

    /// <summary>
    /// Represents category encoding with single field.
    /// </summary>
    public class _SingleFieldCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, ISingleFieldCategoryEncodingDefinition
    {
        /// <summary>
        /// Data field.
        /// </summary>
        public IDataFieldDefinition _dataFieldDefinition { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_SingleFieldCategoryEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinition">Data field reference.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _SingleFieldCategoryEncodingDefinition(
            IDataFieldDefinition dataFieldDefinition,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition) : base(excludeNulls, filterDefinition, sortDefinition, null)
        {
            _dataFieldDefinition = dataFieldDefinition;
        }
    }
}
