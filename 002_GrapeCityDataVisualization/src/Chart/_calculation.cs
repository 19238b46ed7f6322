/*
 * Two variability calculators turn a list of nullable values into a list of IVariability entries,
 * one per input and in the same order. The fixed calculator uses the same offset on both sides of
 * every valid value, while the percentage calculator multiplies each value by its percent and uses
 * that product on both sides. Null or NaN inputs become illegal entries instead of being skipped.
 * Both setters ignore null and throw on negative numbers.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    #region 内部数据变异计算器

    public class _FixedVariability : IVariabilityCalculator {
        /// <summary>
        /// Offset used on both sides of each value; it changes only through the offset setter.
        /// </summary>
        private double _offset;

        public _FixedVariability() {
            this._offset = dp.d(43);
        }

        public bool _replaceJoin() {
            return false;
        }

        /// <summary>
        /// Write-only; assigning null keeps the current offset, and zero is accepted.
        /// </summary>
        public double? offset {
            set {
                //注：允许offset = 0, 但不允许负数。
                //由于变异误差是单方向的，不允许负数；
                if (value != null) {
                    if (value < dp.d(0)) {
                        throw new OptionError(ErrorCode.OptionLessThan, value);
                    }
                    this._offset = (double)value;
                }
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the input is null or empty.
        /// </summary>
        public List<IVariability> _calculate(List<double?> values) {
            if (values == null || values.Count <= 0) {
                return null;
            }

            var r = new List<IVariability>();

            foreach (var value in values) {
                // Null and NaN both give an illegal placeholder, so output index i still matches
                // input index i.
                if (value == null || TypeScript.Functions.isNaN(value)) {
                    r.push(_Variability._illegal());
                    continue;
                }

                r.push(_Variability._from(this._offset, this._offset, (double)value));
            }

            return r;
        }
    }

    /// <summary>
    /// 百分比误差计算器。
    /// </summary>
    public class _PercentageVariability : IVariabilityCalculator {
        /// <summary>
        /// Multiplier, not a value divided by 100; a percent of 0 gives zero-width variability.
        /// </summary>
        private double _percent;

        public _PercentageVariability() {
            this._percent = dp.d(54);
        }

        public bool _replaceJoin() {
            return false;
        }

        public double? percent {
            set {
                //注：允许percent = 0, 但不允许负数。
                //由于变异误差是单方向的，不允许负数；
                if (value != null) {
                    if (value < dp.d(0)) {
                        throw new AssertError(ErrorCode.OptionLessThan, value);
                    }
                    this._percent = (double)value;
                }
            }
        }

        public List<IVariability> _calculate(List<double?> values) {
            if (values == null || values.Count <= 0) {
                return null;
            }

            var r = new List<IVariability>();

            foreach (var value in values) {
                if (value == null || TypeScript.Functions.isNaN(value)) {
                    r.push(_Variability._illegal());
                    continue;
                }

                // Example: value 20 with percent 0.1 gives v = 2, so both sides are 2.
                var v = (double)value * this._percent;
                r.push(_Variability._from(v, v, (double)value));
            }

            return r;
        }
    }

    #endregion
}
