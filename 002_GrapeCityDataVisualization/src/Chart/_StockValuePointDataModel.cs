/*
 * Describes one point of a stock series and the model that holds it. The point keeps four y values
 * in a fixed high, low, open, close order and its x value as the dimension. The constructor checks
 * that the count is at least four and stores the values by position. It then sets the point's own
 * value to the high-low range and fills the item entries. Asking for the "HLOC" query interface
 * returns a value-info object built from the four numbers and the formatter supplied at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStockValuePointData : ICartesianPointData
    {
        Options.DataValueType dimension { get; }
        Options.DataValueType high { get; }
        Options.DataValueType low { get; }
        Options.DataValueType open { get; }
        Options.DataValueType close { get; }
    }
    public class _StockValuePointDataModel<TOwner> : _BaseCartesianPointData<TOwner>, IStockValuePointData, ICartesianPointDataModel, IStockValuePointDataModel, ICartesianValuePointDataModel where TOwner : class, ICartesianGroupData
    {
        /// <summary>
        /// These hold positions 0 to 3 of the constructor's yValues, and _yValues returns them in
        /// that same order.
        /// </summary>
        private IDimensionValue _HighValue, _LowValue, _OpenValue, _CloseValue;
        /// <summary>
        /// This is the high minus low range. For example, high 12.5 and low 10 give 2.5. It is null
        /// when either value is null or NaN.
        /// </summary>
        private double? _Value;
        private readonly IStringFormatting _StringFormatting;
        /// <summary>
        /// A new list is built on each call, so changing it does not affect the stored values.
        /// </summary>
        public override List<IDimensionValue> _yValues()
        {
            return new List<IDimensionValue>
            {
                this._HighValue,
                this._LowValue,
                this._OpenValue,
                this._CloseValue
            };
        }
        public override double? _value()
        {
            return this._Value;
        }
        public double? _getHigh()
        {
            return this._HighValue._value();
        }
        public double? _getLow()
        {
            return this._LowValue._value();
        }
        public double? _getOpen()
        {
            return this._OpenValue._value();
        }
        public double? _getClose()
        {
            return this._CloseValue._value();
        }

        /// <summary>
        /// The base entries are written first, then the four numeric values under keys "high",
        /// "low", "open" and "close".
        /// </summary>
        protected override void _generateItem()
        {
            base._generateItem();
            this._setItem("high", this._getHigh()._toDataValueTypeOrNull());
            this._setItem("low", this._getLow()._toDataValueTypeOrNull());
            this._setItem("open", this._getOpen()._toDataValueTypeOrNull());
            this._setItem("close", this._getClose()._toDataValueTypeOrNull());
        }

        public _StockValuePointDataModel(TOwner group,
            IDataSlices dataSlices,
            IDimensionValue xValue,
            List<IDimensionValue> yValues,
            IDetailValue detailValue,
            IStringFormatting stringFormatting,
            Dictionary<string, Options.DataValueType> extendValues,
            _Map<string, Options.DataValueType> aggregateValues)
            : base(group, dataSlices, xValue, detailValue, extendValues, aggregateValues)
        {
            this._StringFormatting = stringFormatting;
            // Fewer than four y values throw ChartDataDimensionInvalid with the actual count.
            // Values past index 3 are ignored.
            if (yValues.Count < 4)
            {
                throw new RuntimeError(ErrorCode.ChartDataDimensionInvalid, new object[] { yValues.Count });
            }
            this._HighValue = yValues.get(0);
            this._LowValue = yValues.get(1);
            this._OpenValue = yValues.get(2);
            this._CloseValue = yValues.get(3);
            var high = this._HighValue._value();
            var low = this._LowValue._value();
            // Open and close play no part in the point value, only high and low.
            if (!Functions.isNaN(high) && high != null && !Functions.isNaN(low) && low != null)
            {
                this._Value = high.Value - low.Value;
            }
            else
            {
                this._Value = null;
            }
            // This call must come after the four fields are assigned, because _generateItem reads
            // them through _getHigh and the other getters.
            this._generateItem();
        }
        /// <summary>
        /// These getters expose the raw values, not the numeric ones the _get methods return.
        /// </summary>
        public Options.DataValueType dimension { get => this._xValue().rawValue; }
        public Options.DataValueType high { get => this._HighValue.rawValue; }
        public Options.DataValueType low { get => this._LowValue.rawValue; }
        public Options.DataValueType open { get => this._OpenValue.rawValue; }
        public Options.DataValueType close { get => this._CloseValue.rawValue; }

        public override IQueryInterface queryInterface(string name)
        {
            // Each "HLOC" request builds a new info object from the current values. Other names
            // are passed to the base class.
            switch (name)
            {
                case "HLOC":
                    return new _HLOCValueInfo(this._getHigh(), this._getLow(), this._getOpen(), this._getClose(), this._StringFormatting);
                default:
                    return base.queryInterface(name);
            }
        }
    }

}
