using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <exclude/>
    public interface ICartesianHierarchicalCategoryEncodingDefinition:
        IHierarchicalCategoryEncodingDefinition
    {
    }

    /// <exclude/>
    public class _CartesianHierarchicalCategoryEncodingDefinition:
        _BaseHierarchicalCategoryEncodingDefinition,
        ICartesianHierarchicalCategoryEncodingDefinition
    {
        public DateMode? _dateMode { get; private set; }

        public _CartesianHierarchicalCategoryEncodingDefinition(
            List<IDataFieldDefinition> dataFieldDefinitions,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition,
            DateMode? dateMode):
            base(
                dataFieldDefinitions,
                excludeNulls,
                filterDefinition,
                sortDefinition,
                dataSliceSortDefinition)
        {
            _dateMode = dateMode;
            this._identifier = null;
        }
        private string _identifier;
        public string _getIdentifier()
        {
            if ((_identifier == null))
            {
                _identifier = _dataFieldDefinitions.map(fieldDefinition => fieldDefinition._getDataField()._getEncodingName()).join("~#$");
            }
            return _identifier;
        }
        public string _getLabel()
        {
            return _dataFieldDefinitions.@get(0)._label;
        }
    }
}
