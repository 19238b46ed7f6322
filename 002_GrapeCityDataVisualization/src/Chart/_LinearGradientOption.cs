/*
 * Deep-copies and compares linear gradient options. When the source cannot clone itself, a new
 * option receives its strict mode, option and angle, and each color stop is cloned through the
 * color stop clone maker. Two gradients are equal when their types and angles match and their stop
 * lists compare equal through the color stop array comparer.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/** @ignore */
	internal class _LinearGradientOptionCloneMaker : ICloneMaker<ILinearGradientOption>
	{
		public ILinearGradientOption _cloneOf(ILinearGradientOption a)
		{
			if (a is ICloneable<ILinearGradientOption>)
				return ((ICloneable<ILinearGradientOption>) a).clone();
			var opt = new _LinearGradientOption(null,
				_strictMode: (a is IOptionStrictMode) ? ((IOptionStrictMode)a)._strictMode : (bool?)null);
			opt._setOption(a.option());
			opt.angle = a.angle;
			// A null stop list is not copied, so the new option keeps whatever stop list its
			// constructor left.
			if (a.colorStops != null)
			{
				var newColorStop = new List<IColorStopOption>();
				foreach (var colorStop in a.colorStops)
				{
					// Null entries are kept in place, so the copied list keeps the source's length
					// and order.
					newColorStop.push(colorStop == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(colorStop));
				}

				opt.colorStops = newColorStop;
			}

			return opt;
		}
		public static readonly _LinearGradientOptionCloneMaker _linearGradientOptionCloneMaker = new _LinearGradientOptionCloneMaker();
	}

	/** @ignore */
	internal class _LinearGradientOptionEqualityComparer : IEqualityComparer<ILinearGradientOption>
	{
		public bool _equalsWith(ILinearGradientOption a, ILinearGradientOption b)
		{
			if (a == b)
				return true;
			if (a == null || b == null)
				return false;
			// Type and angle are checked first, and the stop lists are compared only when both
			// match.
			if (a.type == b.type && _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.angle, b.angle))
			{
				return _ColorStopOptionEqualityComparer._colorStopArrayEqualityComparer._equalsWith(a.colorStops, b.colorStops);
			}

			return false;
		}

		public static readonly _LinearGradientOptionEqualityComparer _linearGradientOptionEqualityComparer =
			new _LinearGradientOptionEqualityComparer();
	}
}
