/*
 * Snapshot of a cartesian point view's value and X dimension for animation frames. The constructor
 * captures both from the view. _assign copies them from another cartesian cache before the base
 * copy. equalsWith compares them on top of the base comparison.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Options;
using System.Text.Json.Serialization;


namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 坐标点动画帧。
	/// </summary>
	public class _CartesianPointAnimationViewCache<TView> : _BasePointAnimationViewCache<TView>, ICartesianPointAnimationViewCache where TView : class, ICartesianPointView
	{
		public _CartesianPointAnimationViewCache(TView animationView) : base(animationView)
		{
			// Captured once here; later changes to the view are not seen until _assign copies from
			// another cache.
			_coordinate = animationView._value();
			_xValue = animationView._getXValue();
		}

		private double? _coordinate;
		public double? _getValue() => _coordinate;

		private DataValueType _xValue;
		public DataValueType _getDimension() => _xValue;

		public override void _assign(IAnimationViewCache cache)
		{
			// A cache of a different kind leaves both fields unchanged but still goes through the
			// base assignment.
			if (cache is ICartesianPointAnimationViewCache)
			{
				var animationViewCache = cache as ICartesianPointAnimationViewCache;
				_coordinate = animationViewCache._getValue();
				_xValue = animationViewCache._getDimension();
			}

			base._assign(cache);
		}

		/// <summary>
		/// Any non-cartesian cache is unequal. Otherwise the base state and both fields must match,
		/// compared through the shared number and data-value comparers, which also handle the
		/// nullable coordinate.
		/// </summary>
		public override bool equalsWith(IAnimationViewCache other)
		{
			if (other is ICartesianPointAnimationViewCache)
			{
				var cache = other as ICartesianPointAnimationViewCache;
				return base.equalsWith(other) &&
					_NumberEqualityComparer._numberEqualityComparer._equalsWith(this._coordinate, cache._getValue()) &&
					_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(_xValue, cache._getDimension());
			}
			else
				return false;
		}
	}
}
