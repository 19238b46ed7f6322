/*
 * Clones and compares gradient position options, each holding a keyword and an offset. Cloning
 * uses the value's own clone when it implements one. Otherwise it builds a new option with the
 * source's strict mode, option, keyword and offset. Two positions are equal when their keywords
 * match and their offsets compare equal through the shared number comparer. Static instances and
 * an array comparer are exposed for reuse.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/** @ignore */
	internal class _GradientPositionOptionCloneMaker : ICloneMaker<IGradientPositionOption>
	{
		public IGradientPositionOption _cloneOf(IGradientPositionOption a)
		{
			if (a is ICloneable<IGradientPositionOption>)
				return ((ICloneable<IGradientPositionOption>) a).clone();
			// Strict mode is carried over only from sources that expose it; otherwise null is
			// passed.
			var opt = new _GradientPositionOption(null, _strictMode: (a is IOptionStrictMode) ? ((IOptionStrictMode)a)._strictMode : (bool?)null);
			opt._setOption(a.option());
			opt.keyword = a.keyword;
			opt.offset = a.offset;
			return opt;
		}
		public static readonly _GradientPositionOptionCloneMaker _gradientPositionOptionCloneMaker = new _GradientPositionOptionCloneMaker();
	}

	/** @ignore */
	internal class _GradientPositionOptionEqualityComparer : IEqualityComparer<IGradientPositionOption>
	{
		public bool _equalsWith(IGradientPositionOption a, IGradientPositionOption b)
		{
			if (a == b)
				return true;
			if (a == null || b == null)
				return false;
			// Keywords are compared with ==, and the offset is checked only when they match.
			if (a.keyword == b.keyword)
			{
				return _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.offset, b.offset);
			}

			return false;
		}

		public static readonly _GradientPositionOptionEqualityComparer _gradientPositionOptionEqualityComparer = new _GradientPositionOptionEqualityComparer();

		public static readonly _ArrayEqualityComparer<IGradientPositionOption> _gradientPositionArrayEqualityComparer =
			new _ArrayEqualityComparer<IGradientPositionOption>(_gradientPositionOptionEqualityComparer);
	}
}
