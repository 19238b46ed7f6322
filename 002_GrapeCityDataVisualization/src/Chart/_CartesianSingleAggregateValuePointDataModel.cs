/*
 * Models a Cartesian point with any x dimension value and one aggregated y dimension value,
 * deriving directly from the Cartesian point base rather than from the category layer.
 * Construction stores the y dimension value, caches its number and builds the item. The base
 * writes the x raw value under the category field or under the x field of each xy-style value
 * encoding, then this class adds the aggregate raw value under the aggregate encoding's field
 * name. _setYValue changes the cache and the dimension value together, while _updateDimensionValue
 * changes only the dimension value.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// A model of a singleton data aggregator.
    /// </summary>
    public class _CartesianSingleAggregateValuePointDataModel
        : _CartesianPointDataModel, ICartesianValuePointData, ICartesianAggregateValuePointDataModel, ICartesianValuePointDataModel {
        private IDimensionValue aggregateDimensionValue;

        private double? aggregateValue;

        /// <summary>
        /// A new one-element list on each call; _onFilteredChanged iterates it to add the y value
        /// to, or remove it from, an ordinal y dimension.
        /// </summary>
        public override System.Collections.Generic.List<IDimensionValue> _yValues() {
            return new System.Collections.Generic.List<IDimensionValue>() { this.aggregateDimensionValue };
        }

        public override double? _value() {
            return this.aggregateValue;
        }

        public double? _getValue() {
            return this.aggregateValue;
        }

        /// <summary>
        /// Keeps the cached number and the dimension value in step; when no dimension value is set,
        /// only the cache changes.
        /// </summary>
        public void _setYValue(double? value) {
            this.aggregateValue = value;
            if (this.aggregateDimensionValue != null) {
                this.aggregateDimensionValue._updatevalue(value);
            }
        }

        /// <summary>
        /// Leaves aggregateValue as it was, so _value and _getValue keep returning the earlier
        /// number.
        /// </summary>
        public void _updateDimensionValue(double? value) {
            if (this.aggregateDimensionValue != null) {
                this.aggregateDimensionValue._updatevalue(value);
            }
        }

        protected override void _generateItem() {
            base._generateItem();
            var valueDefinition = _getCartesianGroupData()._yValueDefinition();

            if (valueDefinition == null) {
                return;
            }
           
            // Behaves as an as-cast: any other encoding kind gives null, and no aggregate field is
            // written.
            var aggregateValueEncodingDefinition
                = valueDefinition is IAggregateValueEncodingDefinition
                    ? (IAggregateValueEncodingDefinition)valueDefinition
                    : null;

            if (aggregateValueEncodingDefinition != null) {
                var point = this._item();
                point.set(aggregateValueEncodingDefinition._fieldDefinition._getFieldName(), this.aggregateDimensionValue.rawValue);
            }
        }

        /// <summary>
        /// A. Initialize the data point model
        /// </summary>
        public _CartesianSingleAggregateValuePointDataModel(
            ICartesianGroupData group,
            GrapeCity.DataVisualization.Chart.IDataSlices dataSlices,
            IDimensionValue xDimensionValue,
            IDimensionValue aggregateValueDimension,
            IDetailValue detailValue,
            System.Collections.Generic.Dictionary<string, GrapeCity.DataVisualization.Options.DataValueType> extendValues,
            GrapeCity.DataVisualization.Chart._Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValues = null
        )
            : base(group, dataSlices, xDimensionValue,detailValue, extendValues,aggregateValues) {
            // Assigned before _generateItem, which reads its rawValue; a null argument fails at
            // the next line.
            this.aggregateDimensionValue = aggregateValueDimension;
            this.aggregateValue = this.aggregateDimensionValue._value();

            // Called after the base constructors finish, so the fields above are already set when
            // the override runs.
            this._generateItem();
        }

        public GrapeCity.DataVisualization.Options.DataValueType value {
            get { return this.aggregateDimensionValue.rawValue; }
        }
    }
}
