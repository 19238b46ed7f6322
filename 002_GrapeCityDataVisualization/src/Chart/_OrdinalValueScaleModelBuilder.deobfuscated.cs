/*
 * An ordinal axis scale that treats domain values as integer positions and delegates the
 * arithmetic for bounds, units, ticks, labels and value range to an injected policy.
 * _calculateDomain turns the domain into ___min and ___max, and _calculate then sets the units,
 * ticks and value range from them. ticks() and _dataTicks() call _refresh() before returning the
 * cached lists, and the callback fires when the unit-step data ticks change.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _OrdinalAxisScale : _PaddingAxisScale, IOrdinalAxisScale, IAxisScale {
        /// <summary>
        /// Invoked with this scale whenever the data tick list is replaced through dataTicksChange.
        /// </summary>
        private readonly AxisScaleChangeCallback _dataTicksChangeCallBack;
        /// <summary>
        /// Optional user bounds, passed to the policy in _calculateMinMax.
        /// </summary>
        private readonly double? _minValue;
        private readonly double? _maxValue;
        /// <summary>
        /// Labels from the policy, returned by ticks().
        /// </summary>
        private List<double> _ticks;
        private List<double> _dataTickList;
        protected readonly IOrdinalAxisScalePolicy _policy;
        public _OrdinalAxisScale(double? minValue, double? maxValue, IOrdinalAxisScalePolicy policy, ITickValueModelBuilder majorTickValueModelBuilder, AxisScaleChangeCallback dataTicksChangeCallBack) : base(majorTickValueModelBuilder) {
            _minValue = minValue;
            _policy = policy;
            _maxValue = maxValue;
            _dataTickList = new List<double>();
            _dataTicksChangeCallBack = dataTicksChangeCallBack;
        }
        public override ValueScaleType type {
            get {
                return ValueScaleType.Ordinal;
            }
        }
        public override double? _getTickNumber() {
            // Count derived from the upper bound, e.g. ___max 4.6 gives floor 4 plus 1, so 5.
            return Math.floor(___max) + 1;
        }
        /// <summary>
        /// Empty body, so the count always follows ___max.
        /// </summary>
        public override void _setTickNumber(double? value) {
        }
        protected override void _calculateDomain() {
            var domain = _getDomain();
            var domainMin = domain.get(0);
            var domainMax = domain.get(1);
            // With no usable bound at all, the domain defaults to 0 through 4.
            if (Functions.isNaN(domainMin) && Functions.isNaN(domainMax) || !domainMin.HasValue && !domainMax.HasValue) {
                domainMin = 0;
                domainMax = 4;
            } else if (!domainMin.HasValue) {
                domainMin = domainMax;
            } else if (!domainMax.HasValue) {
                domainMax = domainMin;
            }
            ___min = domainMin.Value;
            ___max = domainMax.Value;
            // User bounds are applied first, then the result is adjusted by the origin.
            _calculateMinMax();
            _adjustMinMax();
        }
        protected void _calculateMinMax() {
            var minMax = _policy.calculateMinMax(___min, ___max, _minValue, _maxValue);
            ___min = minMax._min.Value;
            ___max = minMax._max.Value;
        }
        private void _adjustMinMax() {
            var minMax = _policy.adjustMinMaxByOrigin(___min, ___max, _getOrigin());
            ___min = minMax._min.Value;
            ___max = minMax._max.Value;
        }
        protected void _calculateValueRange() {
            ___valueRange = _policy.calculateValueRange(_niceMin(), _niceMax());
        }
        public override List<double> ticks() {
            _refresh();
            return _ticks;
        }
        public List<double> _dataTicks() {
            _refresh();
            return _dataTickList;
        }
        protected override void _calculate() {
            base._calculate();
            double majorUnit;
            // An explicit major unit wins; NaN means let the policy derive it.
            if (!Functions.isNaN(_getMajorUnit())) {
                _setActualMajorUnit(_getMajorUnit());
            } else {
                majorUnit = _policy.calculateMajorUnit(___min, ___max);
                _setActualMajorUnit(majorUnit);
            }
            if (!Functions.isNaN(_getMinorUnit())) {
                _setActualMinorUnit(_getMinorUnit());
            } else {
                // The minor unit defaults to half the major unit, e.g. 2 gives 1.
                _setActualMinorUnit(_getActualMajorUnit() / 2);
            }
            // Units are set first because tick generation reads the actual major and minor units.
            _calculateTicks();
            _calculateValueRange();
        }
        protected void _calculateTicks() {
            var min = ___min;
            var max = ___max;
            _generateDataTicks(min, max);
            _generateTicks(min, max);
        }
        protected void _generateDataTicks(double? min, double? max) {
            if (min != null && max != null && !Functions.isNaN(min) && !Functions.isNaN(max)) {
                // Data ticks always step by 1 from round(min) to floor(max), e.g. 0.4 and 3.7 give
                // bounds 0 and 3.
                var tmpTicks = _policy.generateMajorTicks(Math.round(min), Math.floor(max), 1);
                // The callback fires only when count or contents differ, not on every
                // recalculation.
                if (_dataTickList.Count != tmpTicks.Count || !_NumberEqualityComparer._numberArrayEqualityComparer._equalsWith(_dataTickList, tmpTicks)) {
                    dataTicksChange(tmpTicks);
                }
            } else _dataTickList = new List<double>();
        }
        private void dataTicksChange(List<double> ticks) {
            _dataTickList = ticks;
            if (_dataTicksChangeCallBack != null)
                _dataTicksChangeCallBack(this);
        }
        protected void _generateTicks(double? min, double? max) {
            List<double> ticks;
            if (min != null && max != null && !Functions.isNaN(min) && !Functions.isNaN(max)) {
                var tmpTicks = _policy.generateMajorTicks(Math.round(min), Math.floor(max), _getActualMajorUnit());
                // Major ticks are replaced only when they differ, while minor ticks are always
                // set.
                if (!_NativeMethodHelper2.arrayEqualsWithoutLength(tmpTicks, _getMajorTicks())) {
                    _setMajorTicks(tmpTicks);
                }
                var minorTicks = _policy.generateMinorTicks(_niceMin(), _niceMax(), _getActualMajorUnit(), _getActualMinorUnit());
                _setMinorTicks(minorTicks);
                // New labels also clear the cached major tick value models; if the bounds are
                // invalid, the earlier lists stay.
                if (!_NativeMethodHelper2.arrayEqualsWithoutLength(ticks = _policy.generateLabels(min.Value, max.Value, _getActualMajorUnit()), this._ticks)) {
                    this._ticks = ticks;
                    ___majorTickValueModels = new List<ITickValueModel>();
                }
            }
        }
    }
}
