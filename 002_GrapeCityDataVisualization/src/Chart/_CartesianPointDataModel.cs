using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {

    /// <summary>
    /// The base chart model for the Cartesian coordinate system is the model used to recursively build all the chart elements in the Cartesian coordinate system.
    /// </summary>
    public abstract class _CartesianPointDataModel
        : _PointDataModel, ICartesianPointData, ICartesianPointDataModel, ICartesianValuePointDataModel {
        private readonly ICartesianGroupData groupData;

        /// <summary>The dimension value of the detail</summary>
        private readonly IDetailValue detailValueData;

        private readonly IDimensionValue xValueData;

        /// <summary>
        /// Get the y-axis dimension of each point on the sequence of points.
        /// </summary>
        public abstract System.Collections.Generic.List<IDimensionValue> _yValues();

        /// <summary>
        /// Point refers to the corresponding y-axis value of a single floating data, which may not be unique
        /// </summary>
        public abstract double? _value();

        /// <summary>
        /// Create a model of the base class point data.
        /// </summary>
        public _CartesianPointDataModel(
            ICartesianGroupData group,
            GrapeCity.DataVisualization.Chart.IDataSlices dataSlices,
            IDimensionValue xValue,
            IDetailValue detailValue,
            System.Collections.Generic.Dictionary<string, GrapeCity.DataVisualization.Options.DataValueType> extendValues,
            GrapeCity.DataVisualization.Chart._Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValues = null
        ) : base(dataSlices, extendValues, aggregateValues) {
            this.groupData = group;
            this.detailValueData = detailValue;
            this.xValueData = xValue;
        }

        public ICartesianGroupData _getCartesianGroupData() {
            return this.groupData;
        }

        /// <summary>
        /// Obtain the x-dimensional value of the data source filter.
        /// If you use the x-dimensional dimension, it is a string; if you use an x-axis time dimension, 
        /// it is a number.
        /// </summary>
        public IDimensionValue _xValue() {
            return this.xValueData;
        }

        /// <summary>
        /// Get the dimension of the assigned detail channel.
        /// </summary>
        public IDetailValue _detailValue() {
            return this.detailValueData;
        }

        protected override void _onFilteredChanged(bool filtered) {
                        IDimension xDimension = _getCartesianGroupData()._x();
            this._updateDimensionBySeries(xDimension, this.xValueData, filtered);
            IDimension yDimension = _getCartesianGroupData()._y();
            foreach (var yValue in this._yValues()) {
                this._updateDimensionBySeries(yDimension, yValue, filtered);
            }
        }

        private void _updateDimensionBySeries(IDimension dimension, IDimensionValue value, bool filtered) {
            if (dimension._getDefinition()._getEncodingDefinition() != null && dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal) {
                if (filtered) {
                    dimension._removeValue(value);
                } else {
                    dimension._addValue(value);
                }
            }
        }

        /// <summary>
        /// Prepare the data model for rendering
        /// </summary>
        protected virtual void _generateItem() {
            if (this.xValueData != null) {
                var definition = _getCartesianGroupData()._getCartesianPlotData()._getCartesianPlotDefinition();
                
                var valueDefinitions = definition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
                var categoryEncodingDefinition = definition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();

                if (categoryEncodingDefinition != null) {
                    var fieldName = categoryEncodingDefinition._dataFieldDefinitions.@get(0)._getFieldName();
                    this._item().set(fieldName, this.xValueData.rawValue);
                    return;
                }

                if (valueDefinitions != null && valueDefinitions.Length > 0) {
                    foreach (var valueDefinition in valueDefinitions) {
                        if (valueDefinition is IXyStyleValueEncodingDefinition) {
                            var xFieldEncodingDefinition = (valueDefinition as IXyStyleValueEncodingDefinition)._getXFieldEncodingDefinition();
                            if (xFieldEncodingDefinition != null) {
                                this._item().set(xFieldEncodingDefinition._getXDataFieldDefinition()._getFieldName(), this.xValueData.rawValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the value of the detail channel.
        /// </summary>
        public GrapeCity.DataVisualization.Options.DataValueType detail {
            get
            {
                if (this.detailValueData != null) {
                    return this.detailValueData._key();
                }

                return null;
            }
        }

        #region IPointData Membe

        public string valueDefinition {
            get
            {
                return _getCartesianGroupData()._yValueDefinition()._getIdentifier();
            }
        }

        #endregion

        #region IQueryInterface Membe

        public override IQueryInterface queryInterface(string name) {
            switch (name) {
                case "_CartesianPointDataModel": return this;
            }

                        return base.queryInterface(name);
        }

        #endregion
    }
}
