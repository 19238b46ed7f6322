/*
 * Copies and compares color stops for gradients. The clone maker uses the value's own clone when
 * it has one. Otherwise it builds a new stop carrying the source's strict mode, option, color and
 * stop. The comparer matches stops numerically and colors as strings. Shared static instances and
 * an array comparer are exposed.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/** @ignore */
	internal class _ColorStopOptionCloneMaker : ICloneMaker<IColorStopOption>
	{
		public IColorStopOption _cloneOf(IColorStopOption a)
		{
			if (a is ICloneable<IColorStopOption>)
				return ((ICloneable<IColorStopOption>) a).clone();
			// Strict mode is copied only when the source exposes it; otherwise null is passed.
			var colorstop = new _ColorStopOption(null, _strictMode: (a is IOptionStrictMode) ? ((IOptionStrictMode)a)._strictMode : (bool ?)null);
			colorstop._setOption(a.option());
			colorstop.color = a.color;
			colorstop.stop = a.stop;
			return colorstop;
		}
		public static readonly _ColorStopOptionCloneMaker _colorStopOptionCloneMaker = new _ColorStopOptionCloneMaker();
	}

	/** @ignore */
	internal class _ColorStopOptionEqualityComparer : IEqualityComparer<IColorStopOption>
	{
		public bool _equalsWith(IColorStopOption a, IColorStopOption b)
		{
			if (a == b)
				return true;
			if (a == null || b == null)
				return false;
			// The stop is compared first, and the color is checked only when the stops match.
			if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.stop, b.stop))
			{
				return _StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color);
			}

			return false;
		}

		public static readonly _ColorStopOptionEqualityComparer _colorStopOptionEqualityComparer = new _ColorStopOptionEqualityComparer();

		public static readonly _ArrayEqualityComparer<IColorStopOption> _colorStopArrayEqualityComparer =
			new _ArrayEqualityComparer<IColorStopOption>(_colorStopOptionEqualityComparer);
	}
}
