/*
 * Holds the data for one stock-chart point. The constructor takes the high, low, open and close
 * values from positions 0 to 3 of the y values. It sets the point's value to the high-to-low range
 * and then fills the point's item with the four numbers. Properties expose the raw values, and
 * queryInterface can wrap the numbers with the string formatting as HLOC info.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _StockValuePointDataModel
        : _CartesianPointDataModel
        , IStockValuePointData
        , IStockValuePointDataModel
        , ICartesianValuePointDataModel {
        private IDimensionValue _highValue;
        private IDimensionValue _lowValue;
        private IDimensionValue _openValue;
        private IDimensionValue _closeValue;
        /// <summary>
        /// Holds high minus low, or null when either is null or NaN; for example, high 12.5 and low
        /// 10 give 2.5.
        /// </summary>
        private double? _actualValue;

        private readonly IStringFormatting _stringFormatting;
        /// <summary>
        /// This order matches the indexes the constructor reads from, so the returned list
        /// round-trips.
        /// </summary>
        public override List<IDimensionValue> _yValues() {
            return new List<IDimensionValue>() { this._highValue, this._lowValue, this._openValue, this._closeValue };
        }

        public override double? _value() {
            return this._actualValue;
        }
        public double? _getHigh() {
            return this._highValue._value();
        }

            public double? _getLow() {
            return this._lowValue._value();
        }

            public double? _getOpen() {
            return this._openValue._value();
        }

            public double? _getClose() {
            return this._closeValue._value();
        }

            /// <summary>
            /// The base item is generated first, and the four stock numbers are then set on the
            /// item returned by _item. This needs the four value fields already assigned.
            /// </summary>
            protected override void _generateItem() {
            base._generateItem();

            var item = this._item();

            // High is stored under the horizontal field key and low under the vertical field key.
            item.set(_Constants.HorizontalField, this._getHigh());
            item.set(_Constants.VerticalField, this._getLow());
            item.set(_Constants.OpenField, this._getOpen());
            item.set(_Constants.CloseField, this._getClose());
        }

        public _StockValuePointDataModel(ICartesianGroupData group, IDataSlices dataSlices, IDimensionValue xValue, List<IDimensionValue> yValues, IDetailValue detailValue, IStringFormatting stringFormatting, Dictionary<string, DataValueType> extendValues, _Map<string, DataValueType> aggregateValues): base(group, dataSlices, xValue, detailValue, extendValues, aggregateValues) {
            this._stringFormatting = stringFormatting;

            // At least four values are required, and the error carries the actual count. Entries
            // past index 3 are ignored.
            if (yValues.Count < 4)
            {
                throw new RuntimeError(ErrorCode.StockChartNotEnoughValue, yValues.Count);
            }
            var highValue = this._highValue = yValues.get(0);
            var lowValue = this._lowValue = yValues.get(1);
            var openValue = this._openValue = yValues.get(2);
            var closeValue = this._closeValue = yValues.get(3);

            double? highValue1 = highValue._value();
            double? lowValue1 = lowValue._value();

            // NaN and null are both treated as missing, so a single missing bound leaves the value
            // null instead of computing a difference.
            if (Functions.isNaN(highValue1) || Functions.isNaN(lowValue1) ||
                highValue1 == null || lowValue1 == null)
            {
                this._actualValue = null;
            }
            else
            {
                this._actualValue = highValue1 - lowValue1;
            }

            // This runs last because item generation reads the four fields assigned above.
            this._generateItem();
            
        }

        public DataValueType dimension {
            get {
                // The dimension is the x value's raw value.
                return this._xValue().rawValue;
            }
        }

        public DataValueType high {
            get {
                return this._highValue.rawValue;
            }
        }

        public DataValueType low
        {
            get
            {
                return this._lowValue.rawValue;
            }
        }

        public DataValueType open
        {
            get
            {
                return this._openValue.rawValue;
            }
        }

        public DataValueType close
        {
            get
            {
                return this._closeValue.rawValue;
            }
        }

        /// <summary>
        /// Only the HLOC interface name is handled here, with a fresh info object built from the
        /// current numbers; every other name goes to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name) {
            if (name == _Constants.HLOCInterface) {
                return new _HLOCValueInfo(
                    this._getHigh(), 
                    this._getLow(),
                    this._getOpen(),
                    this._getClose(),
                    this._stringFormatting
                    );
            }
            return base.queryInterface(name);
        }
    }
}
