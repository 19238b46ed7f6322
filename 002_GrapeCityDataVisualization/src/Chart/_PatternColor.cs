/*
 * A fill made of a background color plus a list of styled paths drawn over it. Two pattern colors
 * are equal only when the other is also a _PatternColor, its background matches through the shared
 * color comparer, and its path list matches through an array comparer. That array comparer wraps
 * the per-path comparer declared here.
 */
using GrapeCity.DataVisualization.TypeScript.Attributes;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _PatternColor : IPatternColor
	{
		public _PatternColor(IColor backgroundColor, List<IPathWithStyle> pattern)
		{
			this.type = ColorType._patternColor;
			this.backgroundColor = backgroundColor;
			this.pattern = pattern;
		}

		public ColorType type { get; private set; }

		public IColor backgroundColor { get; private set; }

		public List<IPathWithStyle> pattern { get; private set; }

		public bool equalsWith(IColor other)
		{
			if (other == null)
			{
				return false;
			}

			if (object.ReferenceEquals(this, other))
			{
				return true;
			}

			// Only this concrete class can match, so any other IColor, even one with an equal
			// background, is unequal.
			var otherPatternColor = other as _PatternColor;

			if
				(
					otherPatternColor != null &&
					_ColorEqualityComparer._colorEqualityComparer._equalsWith(this.backgroundColor, otherPatternColor.backgroundColor) &&
					_PatternWithStyleEqualityComparer._patternWithStyleArrayEqualityComparer._equalsWith(this.pattern, otherPatternColor.pattern)
				)
			{
				return true;
			}

			return false;
		}
	}

	public class _PatternWithStyleEqualityComparer : _ObjectEqualityComparer<IPathWithStyle>
	{
		public static readonly _PatternWithStyleEqualityComparer _patternWithStyleEqualityComparer = new _PatternWithStyleEqualityComparer();
		/// <summary>
		/// Built from the per-path comparer above, so lists are compared item by item with it.
		/// </summary>
		public static readonly _ArrayEqualityComparer<IPathWithStyle> _patternWithStyleArrayEqualityComparer = new _ArrayEqualityComparer<IPathWithStyle>(_patternWithStyleEqualityComparer);
	}
}
