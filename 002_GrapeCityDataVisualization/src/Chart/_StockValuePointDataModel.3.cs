/*
 * Holds one stock point as four y values in a fixed order: high, low, open and close. The
 * constructor rejects fewer than four values and stores the first four. It then works out the
 * point's single numeric value as the high–low span, and only after that builds the item entries.
 * Raw values are exposed through properties and numeric values through getters. A query for
 * "hlocValueInfo" packs the four numbers with the stored string formatting.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.String;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{


    public class _StockValuePointDataModel<TOwner>
        : _BaseCartesianPointData<TOwner>, IStockValuePointData, IStockValuePointDataModel, ICartesianValuePointDataModel
        where TOwner : class, ICartesianGroupData
    {
        /// <summary>
        /// The order matches how the constructor reads yValues (high, low, open, close), so
        /// positions round-trip.
        /// </summary>
        public override List<IDimensionValue> _yValues()
        {
            return new List<IDimensionValue>() { this._high, this._low, this._open, this._close };
        }

        private IDimensionValue _high;
        private IDimensionValue _low;
        private IDimensionValue _open;
        private IDimensionValue _close;

        /// <summary>
        /// The value is the high–low span worked out once in the constructor. For example, high
        /// 12.5 and low 10 give 2.5.
        /// </summary>
        public override double? _value()
        {
            return this._v;
        }

        /// <summary>
        /// Null when high or low is null or NaN; otherwise high minus low, set once at
        /// construction.
        /// </summary>
        private double? _v;

        private readonly IStringFormatting _stringFormatting;

        public double? _getHigh()
        {
            return this._high._value();
        }

        public double? _getLow()
        {
            return this._low._value();
        }

        public double? _getOpen()
        {
            return this._open._value();
        }

        public double? _getClose()
        {
            return this._close._value();
        }

        protected override void _generateItem()
        {
            // Base entries are generated first, then the four stock entries are added under fixed
            // keys.
            base._generateItem();

            this._setItem("high", _DataValueTypeUtility._toDataValueTypeOrNull(this._getHigh()));
            this._setItem("low", _DataValueTypeUtility._toDataValueTypeOrNull(this._getLow()));
            this._setItem("open", _DataValueTypeUtility._toDataValueTypeOrNull(this._getOpen()));

            this._setItem("close", _DataValueTypeUtility._toDataValueTypeOrNull(this._getClose()));
        }

        public _StockValuePointDataModel(
            TOwner group,
            IDataSlices dataSlices,
            IDimensionValue xValue,
            List<IDimensionValue> yValues,
            IDetailValue detailValue,
            IStringFormatting stringFormatting,
            Dictionary<string, DataValueType> extendValues,
            _Map<string, DataValueType> aggregateValues
        ) : base(group, dataSlices, xValue, detailValue, extendValues, aggregateValues)
        {
            this._stringFormatting = stringFormatting;

            // Fewer than four values throws with the actual count. Any values after the fourth are
            // ignored.
            if (yValues.Count < 4)
            {
                throw new RuntimeError(ErrorCode._pointDataModel_InvalidHLOC, yValues.Count);
            }

            this._high = yValues[0];
            this._low = yValues[1];
            this._open = yValues[2];
            this._close = yValues[3];

            var high = this._high._value();
            var low = this._low._value();

            // Both ends must be present and not NaN. For example, high 8 with low NaN leaves the
            // span null and does not produce NaN.
            if (!Functions.isNaN(high) && !Functions.isNaN(low) && high != null && low != null)
            {
                this._v = high.Value - low.Value;
            }
            else
            {
                this._v = null;
            }

            // This has to run after all four fields are assigned, because it reads them through
            // the getters.
            this._generateItem();
        }

        public DataValueType dimension
        {
            // Raw x value of the point, as opposed to the numeric getters.
            get { return this._xValue().rawValue; }
        }

        public DataValueType high
        {
            get { return this._high.rawValue; }
        }

        public DataValueType low
        {
            get { return this._low.rawValue; }
        }

        public DataValueType open
        {
            get { return this._open.rawValue; }
        }

        public DataValueType close
        {
            get { return this._close.rawValue; }
        }

        public override IQueryInterface queryInterface(string name)
        {

            // A new info object is built on every call from the current numeric values; any other
            // name goes to the base class.
            if (name == "hlocValueInfo")
            {
                return new _HLOCValueInfo(this._getHigh(), this._getLow(), this._getOpen(), this._getClose(), this._stringFormatting);
            }

            return base.queryInterface(name);
        }
    }
}
