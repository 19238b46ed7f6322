/*
 * Maps domain values onto a screen range with padding at both ends. A subclass's _calculateDomain
 * fills ___min, ___max and ___valueRange, and _calculate runs it after _calculateRange has stored
 * the range ends, swapped when the scale is reversed. value refreshes the scale, then interpolates
 * linearly between _start and _end. Changing either padding pair marks the scale dirty.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	public abstract class _PaddingAxisScale : _AxisScale, IPaddingAxisScale {
		List<double> w = new List<double> { default, default };
		List<double> x = new List<double> { default, default };
		double y;
		double z;
		protected double ___min;
		protected double ___max;
		protected IDataDomain ___valueRange = new _DataDomain(0.0, 0.0);
		protected abstract void _calculateDomain();
		public _PaddingAxisScale(ITickValueModelBuilder majorTickValueModelBuilder) : base(majorTickValueModelBuilder) {
		}
		public List<double> _getDomainPadding() {
			return this.w.slice();
		}
		/// <summary>
		/// Throws unless the list has exactly two entries, the padding below the minimum and above
		/// the maximum.
		/// </summary>
		public void _setDomainPadding(List<double> value) {
			if (value.Count == 2) {
				this._onDomainPaddingChanged();
				this.w = value;
			} else {
				throw new AssertError(ErrorCode.InvalidPadding, value);
			}
		}
		public List<double> _getRangePadding() {
			return this.x.slice();
		}
		public void _setRangePadding(List<double> value) {
			if (value.Count == 2) {
				this._onRangePaddingChanged();
				this.x = value;
			} else {
				throw new AssertError(ErrorCode.InvalidPadding, value);
			}
		}
		protected void _onDomainPaddingChanged() {
			this._dirty();
		}
		protected void _onRangePaddingChanged() {
			this._dirty();
		}
		protected override double _min() {
			return this.___min;
		}
		protected override double _max() {
			return this.___max;
		}
		/// <summary>
		/// The domain padding widens the nice bounds, for example ___min 10 with a lower padding of
		/// 2 gives 8.
		/// </summary>
		protected override double _niceMin() {
			return this.___min - this.w.get(0);
		}
		protected override double _niceMax() {
			return this.___max + this.w.get(1);
		}
		/// <summary>
		/// Stores the range ends at once, so _start and _end see the new range before the next full
		/// calculation.
		/// </summary>
		public override void _internalSetRange(List<double> value) {
			base._internalSetRange(value);
			this._calculateRange();
		}
		/// <summary>
		/// Example with a range of 0 to 100: range padding {10,10} and no domain padding gives 10.
		/// Padding {80,40} totals more than the length, so the result is 80/120 of 100, about 66.7.
		/// With padding {10,10}, a domain padding of 5 and a domain width of 50, delta is 10 -
		/// 80*5/50 = 2.
		/// </summary>
		protected override double _start() {
			var sign = this.y > this.z ? -1.0 : 1.0;
			var length = Math.abs(this.y - this.z);
			var padding = this.x.get(0);
			var domainPadding = this.w.get(0);
			var totalPadding = padding + this.x.get(1);
			if (totalPadding > length && totalPadding > 0) {
				return this.y + sign * (padding / totalPadding) * length;
			}
			// Domain padding already adds space in pixels, so only the rest of the range padding
			// is applied, and never less than zero.
			if (domainPadding != 0) {
				var width = this.___max - this.___min;
				var delta = padding - (length - totalPadding) * domainPadding / width;
				if (delta > 0) {
					return this.y + sign * delta;
				} else {
					return this.y;
				}
			}
			return this.y + sign * padding;
		}
		protected override double _end() {
			var sign = this.y > this.z ? 1.0 : -1.0;
			var length = Math.abs(this.y - this.z);
			var padding = this.x.get(1);
			var domainPadding = this.w.get(1);
			var totalPadding = this.x.get(0) + padding;
			if (totalPadding > length && totalPadding > 0) {
				return this.z + sign * (padding / totalPadding) * length;
			}
			if (domainPadding != 0) {
				var width = this.___max - this.___min;
				var delta = padding - (length - totalPadding) * domainPadding / width;
				if (delta > 0.0) {
					return this.z + sign * delta;
				} else {
					return this.z;
				}
			}
			return this.z + sign * padding;
		}
		public override IDataDomain _valueRange() {
			this._refresh();
			return this.___valueRange;
		}
		public override double? value(double? domainValue) {
			if (!domainValue.HasValue) {
				return null;
			}
			if (double.IsNaN((double)domainValue)) {
				return null;
			}
			this._refresh();
			double min=0.0, max=0.0, start=0.0, end=0.0, v;
			var dynamicRange = this.___valueRange;
			max = (double)dynamicRange._max;
			min = (double)dynamicRange._min;
			v = (double)domainValue;
			start = this._start();
			end = this._end();
			// When the domain is a single value, it is placed midway between start and end.
			if (max != min) {
				return (end - start) / (max - min) * (v - min) + start;
			} else {
				return (end - start) / 2.0 + start;
			}
		}
		protected override void _calculate() {
			this._calculateRange();
			this._calculateDomain();
		}
		protected void _calculateRange() {
			var range = this._getRange();
			if (range.Count == 2) {
				if (!this._getReversed()) {
					this.y = range.get(0);
					this.z = range.get(1);
				} else {
					this.y = range.get(1);
					this.z = range.get(0);
				}
			}
		}
	}
}
