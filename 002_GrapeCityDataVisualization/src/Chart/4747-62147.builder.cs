/*
 * Holds one axis of a parallel plot: its value, display label, source field definition and
 * position. Everything except the index is fixed at construction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelCategoryValueModel : IParallelCategoryValueModel
    {
        private readonly Options.DataValueType _value;
        private readonly string _label;
        private readonly IDataFieldDefinition _dataFieldDefinition;
        /// <summary>
        /// The only mutable field; _updateIndex lets callers renumber the axis after it is created.
        /// </summary>
        private int _index;
        public _ParallelCategoryValueModel(Options.DataValueType value, string label, IDataFieldDefinition
            dataFieldDefintion, int index)
        {
            this._value = value;
            this._label = label;
            this._dataFieldDefinition = dataFieldDefintion;
            this._index = index;
        }
        public Options.DataValueType _getValue() => this._value;
        public string _getLabel() => this._label;
        public IDataFieldDefinition _getValueDataFieldDefinition() => this._dataFieldDefinition;
        public int _getIndex() => this._index;
        public void _updateIndex(int index)
        {
            this._index = index;
        }
    }
}
