/*
 * Represents one axis of a parallel plot: the value identifying it, its display label, the field
 * definition whose column supplies the axis values, and its position among the axes. Everything is
 * fixed at construction except the index, which _updateIndex can change later.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelCategoryValueModel : IParallelCategoryValueModel
    {
        private readonly DataValueType _value;
        private readonly string _label;
        private readonly IDataFieldDefinition _valueDataFieldDefinition;
        /// <summary>
        /// Not readonly, unlike the other fields, so the axis position can be reassigned after
        /// construction.
        /// </summary>
        private int _index;

        public _ParallelCategoryValueModel(DataValueType value, string label, IDataFieldDefinition dataFieldDefintion,int index)
        {
            this._value = value;
            this._label = label;
            this._valueDataFieldDefinition = dataFieldDefintion;
            this._index = index;
        }

        #region -- IParallelCategoryValueModel --

        public DataValueType _getValue()
        {
            return this._value;
        }

        public string _getLabel()
        {
            return this._label;
        }

        public IDataFieldDefinition _getValueDataFieldDefinition()
        {
            return this._valueDataFieldDefinition;
        }

        public int _getIndex()
        {
            return this._index;
        }
        public void _updateIndex(int index)
        {
            _index = index;
        }
        #endregion
    }
}
