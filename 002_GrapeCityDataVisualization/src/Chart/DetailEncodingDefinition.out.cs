// Copies kept out of the build, moved unchanged from DetailEncodingDefinition.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Represents detail encoding definition with hierarchical fields.
    /// </summary>
    public class _HierarchicalFieldsDetailEncodingDefinition : _DetailEncodingDefinition, IHierarchicalFieldsDetailEncodingDefinition
    {
        /// <summary>
        /// Data field list.
        /// </summary>
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }

        /// <summary>
        /// Sort definition for data slice.
        /// </summary>
        public ISortDefinition _dataSliceSortDefinition { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_HierarchicalFieldsDetailEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinitions">Data field list.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        /// <param name="dataSliceSortDefinition">Sort definition for data slice.</param>
        public _HierarchicalFieldsDetailEncodingDefinition(
            List<IDataFieldDefinition> dataFieldDefinitions,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition)
            : base(sortDefinition)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Represents detail encoding with single field.
    /// </summary>
    public class _SingleFieldDetailEncodingDefinition : _DetailEncodingDefinition, ISingleFieldDetailEncodingDefinition
    {
        /// <summary>
        /// Group result by field values.
        /// </summary>
        public Group _group { get; private set; }

        /// <summary>
        /// Data field.
        /// </summary>
        public IDataFieldDefinition _dataFieldDefinition { get; private set; }

        /// <summary>
        /// Should exclude nulls.
        /// </summary>
        public bool _excludeNulls { get; private set; }

        /// <summary>
        /// Initializes an instance of the <see cref="_SingleFieldDetailEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinition">Data field definition.</param>
        /// <param name="group">Group result by field values.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _SingleFieldDetailEncodingDefinition(IDataFieldDefinition dataFieldDefinition, Group group, bool excludeNulls, ISortDefinition sortDefinition)
            : base(sortDefinition)
        {
            _group = group;
            _dataFieldDefinition = dataFieldDefinition;
            _excludeNulls = excludeNulls;
        }
    }
}
