using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// The data model for the range aggregation is organized by the two-loop concentric category.
    /// </summary>
    public class _CartesianCategoryRangeValuePointDataModel
        : _CartesianCategoryPointDataModel, ICartesianRangeValuePointData, ICartesianRangeValuePointDataModel, ICartesianValuePointDataModel {
        /// <summary>The dimensional value of the lower limit of the range</summary>
        private IDimensionValue lowerDimensionValue;

        /// <summary>The dimensional value of the upper limit of the range</summary>
        private IDimensionValue upperDimensionValue;

        /// <summary>Dimension value in the lower range</summary>
        private double? lowerValue;

        /// <summary>Dimension value in the upper range</summary>
        private double? upperValue;

        /// <summary>
        /// The y-axis dimension values that different points correspond to.
        /// </summary>
        public override System.Collections.Generic.List<IDimensionValue> _yValues() {
            return new System.Collections.Generic.List<IDimensionValue>() { this.lowerDimensionValue, this.upperDimensionValue };
        }

        /// <summary>
        /// A range value for a single set of floating data, not unique in a set of floating data.
        /// </summary>
        public override double? _value() {
            return (this.upperValue.HasValue ? this.upperValue.Value : 0) - (this.lowerValue.HasValue ? this.lowerValue.Value : 0);
        }

        /// <summary>
        /// The lower limit of the range value.
        /// </summary>
        public double? _getLower() {
            return this.lowerValue;
        }

        public void _setLower(double? value) {
            this.lowerValue = value;
            if (this.lowerDimensionValue != null) {
                this.lowerDimensionValue._updatevalue(value);
            }
        }

        /// <summary>
        /// The upper limit of the range value.
        /// </summary>
        public double? _getUpper() {
            return this.upperValue;
        }

        public void _setUpper(double? value) {
            this.upperValue = value;
            if (this.upperDimensionValue != null) {
                this.upperDimensionValue._updatevalue(value);
            }
        }

        public void _updateUpperDimensionValue(double? value) {
            if (this.upperDimensionValue != null) {
                this.upperDimensionValue._updatevalue(value);
            }
        }

        public void _updateLowerDimensionValue(double? value) {
            if (this.lowerDimensionValue != null) {
                this.lowerDimensionValue._updatevalue(value);
            }
        }

        protected override void _generateItem() {
            base._generateItem();
            var valueDefinition = _getCartesianGroupData()._yValueDefinition();

            if (valueDefinition == null) {
                return;
            }

            var rangedValueEncodingDefinition
                = valueDefinition is IRangeValueEncodingDefinition
                    ? (IRangeValueEncodingDefinition)valueDefinition
                    : null;

            if (rangedValueEncodingDefinition != null) {
                var point = this._item();
                point.set(rangedValueEncodingDefinition._lowerFieldDefinition._getFieldName(), this.lowerDimensionValue.rawValue);
                point.set(rangedValueEncodingDefinition._upperFieldDefinition._getFieldName(), this.upperDimensionValue.rawValue);
            }
        }

        /// <summary>
        /// create data point model
        /// </summary>
        public _CartesianCategoryRangeValuePointDataModel(
            ICartesianGroupData group,
            GrapeCity.DataVisualization.Chart.IDataSlices dataSlices,
            IDimensionValue categoryDimensionValue,
            IDimensionValue lowerDimensionValue,
            IDimensionValue upperDimensionValue,
            IDetailValue detailValue,
            System.Collections.Generic.Dictionary<string, GrapeCity.DataVisualization.Options.DataValueType> extendValues,
            GrapeCity.DataVisualization.Chart._Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValues = null
        )
            : base(group, dataSlices, categoryDimensionValue, detailValue, extendValues, aggregateValues) {
            this.lowerDimensionValue = lowerDimensionValue;
            this.upperDimensionValue = upperDimensionValue;
            
            this.lowerValue = this.lowerDimensionValue._value();
            this.upperValue = this.upperDimensionValue._value();
            
            this._generateItem();
        }

        public GrapeCity.DataVisualization.Options.DataValueType lower {
            get { return this.lowerDimensionValue.rawValue; }
        }

        public GrapeCity.DataVisualization.Options.DataValueType upper {
            get { return this.upperDimensionValue.rawValue; }
        }
    }
}
