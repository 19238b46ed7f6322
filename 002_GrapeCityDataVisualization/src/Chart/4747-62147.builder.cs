namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// One axis of the chart: a value field, its label and its position among the axes.
    /// </summary>
    public class _ParallelCategoryValueModel : IParallelCategoryValueModel
    {
        private readonly Options.DataValueType _value;
        private readonly string _label;
        private readonly IDataFieldDefinition _dataFieldDefinition;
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
        /// <summary>
        /// The index is mutable so the axes can be renumbered after creation, for example after
        /// reordering.
        /// </summary>
        public void _updateIndex(int index)
        {
            this._index = index;
        }
    }
    public class _ParallelPlotDataBuilder : IPlotDataBuilder<IParallelPlotDefinition>
    {
        /// <summary>
        /// Returns null when the definition matches no supported shape; only a non-null model is
        /// initialized.
        /// </summary>
        public IPlotData _buildPlotData(IParallelPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var data = _createData(plotDefinition, dataSource);
            if (data != null)
            {
                data._initialize();
            }
            return data;
        }
        /// <summary>
        /// Only a single value encoding is supported. A parallel value encoding always yields a
        /// value model. An aggregate encoding yields a category model only when a category encoding
        /// is present; any other combination, including zero or several encodings, returns null.
        /// </summary>
        protected IPlotData _createData(IParallelPlotDefinition plotDefinition, IDataSource dataSource)
        {
            IValueEncodingDefinition valueDefintion;
            var valueDefintitons = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
            if (valueDefintitons != null)
            {
                if (valueDefintitons.Length == 1)
                {
                    valueDefintion = valueDefintitons[0];
                    if (valueDefintion is IParallelValueEncodingDefinition)
                    {
                        return new _ParallelValuePlotDataModel(plotDefinition, dataSource, (IParallelValueEncodingDefinition)valueDefintion);
                    }
                    else if (valueDefintion is IAggregateValueEncodingDefinition)
                    {
                        if (plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                        {
                            return new _ParallelCategoryPlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection, (IAggregateValueEncodingDefinition)valueDefintion, plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition());
                        }
                    }
                }
            }
            return null;
        }
    }
}
