/*
 * Models a chart point with one y value, taken from the first entry in the y value list. When the
 * base constructor calls _generateValues, that entry is kept as a dimension value and its number
 * is cached for _value. _generateItem writes the raw y value into the item under the name of the
 * group's aggregate or XY value field. _setYValue changes both the cached number and the dimension
 * value, while _updateDimensionValue changes only the dimension value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyValuePointDataModel : _ValuePointDataModel, IXyValuePointDataModel
    {
        private IDimensionValue _dimensionValue = null;
        double? _yValue = null;

        public _XyValuePointDataModel(ICartesianPlotDataModel plot, ICartesianGroupDataModel group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, _Map<string, DataValueType> aggregateValues = null)
            : base(plot, group, dataSlices, xValue, yValues, detailValue, aggregateValues)
        {
        }

        /// <summary>
        /// Returns the cached number, so it can be null when no y value was supplied.
        /// </summary>
        public override double? _value()
        {
            return this._yValue;
        }

        public DataValueType value
        {
            get
            {
                // Needs a first y value to have been found; otherwise this reads through null.
                return this._dimensionValue.rawValue;
            }
        }

        public double? _getValue()
        {
            return this._yValue;
        }

        public void _setYValue(double? value)
        {
            this._yValue = value;
            if (this._dimensionValue != null)
            { this._dimensionValue._updatevalue(value); }
        }

        /// <summary>
        /// Leaves _yValue, and therefore _value(), at the old number.
        /// </summary>
        public void _updateDimensionValue(double? value)
        {
            if (this._dimensionValue != null)
            { this._dimensionValue._updatevalue(value); }
        }

        protected override void _generateValues()
        {
            base._generateValues();
                 // Any y values after the first are ignored.
                 if(_yValues().Count > 0)
                 {
                    this._dimensionValue = _yValues().get(0);                    
                    this._yValue = this._dimensionValue._value();
                }
                else
                {
                    this._dimensionValue = null;
                    this._yValue =null;
                }
        }

        protected override void _generateItem()
        {
            base._generateItem();

            var encoding = _group()._yValueDefinition();
            if (encoding != null)
            {
                if (this._dimensionValue != null)
                {
                    // The key comes from an aggregate encoding's field or, failing that, an XY
                    // value encoding's data field.
                    string name = null;
                    if (encoding is IAggregateValueEncodingDefinition)
                    { name = (encoding as IAggregateValueEncodingDefinition)._fieldDefinition._getDataField()._name; }
                    else if (encoding is IXyValueEncodingDefinition)
                    { name = (encoding as IXyValueEncodingDefinition)._getDataFieldDefinition()._getDataField()._name; }
                    _item().set(name, this._dimensionValue.rawValue);
                }
            }
        }
    }
}
