/*
 * Models a chart point that spans a range, using the first y value as the lower bound and the
 * second as the upper bound. When the base constructor calls _generateValues, both bounds are
 * captured as dimension values and as cached numbers. _generateItem then writes their raw values
 * into the item under the range encoding's field names. Setters change the cached number and push
 * it into the matching dimension value, while the _update methods push a number without touching
 * the cache.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeValuePointDataModel : _ValuePointDataModel, IRangeValuePointDataModel
    {
        /// <summary>
        /// Both are null when fewer than two y values were supplied.
        /// </summary>
        private IDimensionValue _lowerDimensionValue = null;
        private IDimensionValue _upperDimensionValue = null;

        /// <summary>
        /// Numeric copies of the bounds, read by _value and the getters.
        /// </summary>
        double? _lowerValue = null;
        double? _upperValue = null;

        public DataValueType lower
        {
            get
            {
                // Needs _generateValues to have found a lower dimension value; otherwise this
                // reads through null.
                return this._lowerDimensionValue.rawValue;
            }
        }

        public DataValueType upper
        {
            get
            {
                return this._upperDimensionValue.rawValue;
            }
        }

        /// <summary>
        /// A missing bound counts as 0, so the result is never null. Lower 3 and upper 10 give 7;
        /// lower null and upper 10 give 10.
        /// </summary>
        public override double? _value()
        {
            double upVal = (this._upperValue is null) ? 0 : (double)this._upperValue;
            double lowVal = (this._lowerValue is null) ? 0 : (double)this._lowerValue;
            return upVal - lowVal;
        }

        public double? _getLower()
        {
            return this._lowerValue;
        }

        public void _setLower(double? value)
        {
            this._lowerValue = value;
            if (this._lowerDimensionValue != null)
            { this._lowerDimensionValue._updatevalue(value); }
        }

        public double? _getUpper()
        {
            return this._upperValue;
        }

        public void _setUpper(double? value)
        {
            this._upperValue = value;
            if (this._upperDimensionValue != null)
            { this._upperDimensionValue._updatevalue(value); }
        }

        /// <summary>
        /// Only the dimension value changes; _upperValue and therefore _value() keep the old
        /// number.
        /// </summary>
        public void _updateUpperDimensionValue(double? value)
        {
            if (this._upperDimensionValue != null)
            { this._upperDimensionValue._updatevalue(value); }
        }

        public void _updateLowerDimensionValue(double? value)
        {
            if (this._lowerDimensionValue != null)
            { this._lowerDimensionValue._updatevalue(value); }
        }

        /// <summary>
        /// Called from the base constructor. This class's null field initializers run before that
        /// call, so they do not overwrite what is set here.
        /// </summary>
        protected override void _generateValues()
        {
            base._generateValues();

            // A single y value is treated like none: both bounds and both numbers become null.
            if (_yValues().Count > 1)
            {
                this._lowerDimensionValue = _yValues().get(0);
                this._upperDimensionValue = _yValues().get(1);
                this._lowerValue = this._lowerDimensionValue._value();
                this._upperValue = this._upperDimensionValue._value();
            }
            else
            {
                this._lowerDimensionValue = null;
                this._upperDimensionValue = null;
                this._lowerValue = null;
                this._upperValue = null;
            }
        }

        protected override void _generateItem()
        {
            base._generateItem();

            // Without a y value definition the item keeps only what the base wrote.
            var field = _group()._yValueDefinition();
            if (field == null)
            { return; }

            // Only a range encoding adds lower and upper entries; other encodings leave the item
            // as the base built it.
            var rangview = field as IRangeValueEncodingDefinition;
            if (rangview != null)
            {
                var item = _item();
                item.set(rangview._lowerFieldDefinition._getDataField()._name, this._lowerDimensionValue.rawValue);
                item.set(rangview._upperFieldDefinition._getDataField()._name, this._upperDimensionValue.rawValue);
            }
        }


        public _RangeValuePointDataModel(ICartesianPlotDataModel plot, ICartesianGroupDataModel group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
            : base(plot, group, dataSlices, xValue, yValues, detailValue, aggregateValues)
        {
        }
    };
}
