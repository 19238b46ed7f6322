/*
 * Maps domain values to positions along a pixel range, widening the domain by two domain-padding
 * values and pulling the range ends inward by two range-padding values. Setting either padding
 * marks the scale dirty. value and _valueRange call _refresh first, and _calculate reads the range
 * endpoints, then the domain bounds, then runs the subclass origin hook. _start and _end turn
 * range padding into inset endpoints, and value interpolates linearly between them over
 * ___valueRange.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart {

    public abstract class _PaddingAxisScale : _AxisScale, IPaddingAxisScale {

        public _PaddingAxisScale(ITickValueModelBuilder majorTickValueModelBuilder) : base(majorTickValueModelBuilder) {

        }

        /// <summary>
        /// Domain padding below min and above max; _niceMin and _niceMax apply it, and _start or
        /// _end use the matching entry.
        /// </summary>
        private List<double> x = new List<double>() { 0, 0 };

        public List<double> _getDomainPadding() {

            return ArrayExtension.slice(x);
        }

        public void _setDomainPadding(List<double> value) {

            // Only two-element lists are accepted; any other length, including empty, throws and
            // keeps the old padding.
            if (value.Count == 2) {

                x = value;

                _onDomainPaddingChanged();
            }
            else {

                throw new AssertError(ErrorCode.InvalidPaddingLength, value);
            }
        }

        /// <summary>
        /// Range padding: index 0 insets the start endpoint, index 1 the end endpoint.
        /// </summary>
        private List<double> y = new List<double>() { 0, 0 };

        public List<double> _getRangePadding() {

            return ArrayExtension.slice(y);
        }

        public void _setRangePadding(List<double> value) {

            if (value.Count == 2) {

                y = value;

                _onRangePaddingChanged();
            }
            else {

                throw new AssertError(ErrorCode.InvalidPaddingLength, value);
            }
        }

        /// <summary>
        /// Start and end endpoints set by _calculateRange, swapped when reversed, so z may exceed
        /// aa.
        /// </summary>
        private double z = 0;

        private double aa = 0;

        protected void _onDomainPaddingChanged() {

            _dirty();
        }

        protected void _onRangePaddingChanged() {

            _dirty();
        }

        protected double ___min = 0;

        protected double ___max = 0;

        /// <summary>
        /// Runs last in _calculate, after the endpoints and ___min/___max are set.
        /// </summary>
        protected abstract void _calculateDomainByOrigin();

        protected override double _min() {

            return ___min;
        }

        protected override double _max() {

            return ___max;
        }

        /// <summary>
        /// With min 0, max 20 and padding [2,3], the nice bounds are [-2,23].
        /// </summary>
        protected override double _niceMin() {

            return ___min - (double)ArrayExtension.get(x, 0);
        }

        protected override double _niceMax() {

            return ___max + (double)ArrayExtension.get(x, 1);
        }

        /// <summary>
        /// value interpolates over this; this class only initializes it to [0,0].
        /// </summary>
        protected IDataDomain ___valueRange = new _DataDomain(0, 0);

        public override void _internalSetRange(List<double> value) {

            // Endpoints are recomputed at once so _start and _end see the new range.
            base._internalSetRange(value);

            _calculateRange();
        }

        protected override double _start() {

            // The sign points the inset toward aa: with z=100 and aa=0 it is -1.
            double reversedFactor = z > aa ? -1 : 1, span;

            span = Math.abs(z - aa);

            var v = ArrayExtension.get(y, 0);

            var u = ArrayExtension.get(y, 1);

            var domainSpan = ArrayExtension.get(x, 0);

            var paddingForSpan = v + u;

            // When both insets exceed the span they share it proportionally: range [0,100],
            // padding [80,40] gives start 80/120*100≈66.7.
            if (paddingForSpan > 0 && paddingForSpan > span) {

                var paddingFactor = v / paddingForSpan;

                return z + reversedFactor * paddingFactor * span;
            }
            else if (domainSpan != 0) {

                var rangeSpan = ___max - ___min;

                // Domain padding already covers some pixels, so the inset shrinks by them: span
                // 100, padding [10,10], domain [0,20], x[0]=2 gives 10-80*2/20=2.
                var paddingV = v - (span - paddingForSpan) * domainSpan / rangeSpan;

                // A non-positive result means domain padding fills the gap, so the bare endpoint
                // is used.
                if (paddingV > 0) {

                    return z + reversedFactor * paddingV;
                }
                else {

                    return z;
                }
            }
            else {

                // Without domain padding the inset applies as is: [0,100] with padding 10 starts
                // at 10.
                return z + reversedFactor * v;
            }
        }

        /// <summary>
        /// Mirrors _start with y[1] and x[1]; the flipped sign moves the inset from aa back toward
        /// z, so [0,100] with padding 10 ends at 90.
        /// </summary>
        protected override double _end() {

            double reversedFactor = z > aa ? 1 : -1, span;

            span = Math.abs(z - aa);

            var u = ArrayExtension.get(y, 0);

            var v = ArrayExtension.get(y, 1);

            var domainSpan = ArrayExtension.get(x, 1);

            var paddingForSpan = u + v;

            if (paddingForSpan > 0 && paddingForSpan > span) {

                double paddingFactor = v / paddingForSpan;

                return aa + reversedFactor * paddingFactor * span;
            }
            else if (domainSpan != 0) {

                var rangeSpan = ___max - ___min;

                var paddingV = v - (span - paddingForSpan) * domainSpan / rangeSpan;

                if (paddingV > 0) {

                    return aa + reversedFactor * paddingV;
                }
                else {

                    return aa;
                }
            }
            else {

                return aa + reversedFactor * v;
            }
        }

        public override IDataDomain _valueRange() {

            _refresh();

            return ___valueRange;
        }

        public override double? value(double? domainValue) {

            // Missing or NaN input gives null before any recalculation.
            if (!domainValue.HasValue || Functions.isNaN(domainValue)) {

                return null;
            }

            _refresh();

            var axisStart = _start();

            var axisEnd = _end();

            var v = (double)domainValue;

            var valueRange = ___valueRange;

            var max = (double)valueRange._max;

            var min = (double)valueRange._min;

            // A zero-width value range maps every value to the midpoint.
            if (max == min) {

                return (axisEnd - axisStart) / 2.0 + axisStart;
            }
            else {

                // Start 10, end 90, value range [0,20], value 5 gives 80/20*5+10=30.
                return (axisEnd - axisStart) / (max - min) * (v - min) + axisStart;
            }
        }

        protected override void _calculate() {

            _calculateRange();

            _calculateDomain();

            _calculateDomainByOrigin();
        }

        protected void _calculateRange() {

            var range = _getRange();

            // A range of any other length keeps the previous endpoints.
            if (range.Count == 2) {

                if (_getReversed()) {

                    z = ArrayExtension.get(range, 1);

                    aa = ArrayExtension.get(range, 0);
                }
                else {

                    z = ArrayExtension.get(range, 0);

                    aa = ArrayExtension.get(range, 1);
                }
            }
        }

        protected virtual void _calculateDomain() {

            var domain = _getDomain();

            var domainMin = ArrayExtension.get(domain, 0);

            var domainMax = ArrayExtension.get(domain, 1);

            // An unset bound copies the other; both unset or both NaN collapse to [0,0]. A single
            // NaN bound is kept.
            if (!domainMin.HasValue && !domainMax.HasValue) {

                domainMax = 0;

                domainMin = domainMax;
            }
            else if (Functions.isNaN(domainMin) && Functions.isNaN(domainMax)) {

                domainMax = 0;

                domainMin = domainMax;
            }
            else if (domainMin == null) {

                domainMin = domainMax;
            }
            else if (domainMax == null) {

                domainMax = domainMin;
            }

            ___min = (double)domainMin.Value; ___max = (double)domainMax.Value;
        }
    }
}
