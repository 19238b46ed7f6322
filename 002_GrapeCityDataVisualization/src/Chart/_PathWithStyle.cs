/*
 * A drawing path paired with its style, compared by value: two instances are equal when their
 * styles match through the shared style comparer and their path strings are identical.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _PathWithStyle : IPathWithStyle
	{
		public IStyle style { get; set; }
		public string content { get; set; }

		public _PathWithStyle(IStyle style, string content)
		{
			this.style = style;
			this.content = content;
		}

		public bool equalsWith(IPathWithStyle other)
		{
			if (other == null)
			{
				return false;
			}

			// The same instance is equal to itself, so the style comparison is skipped.
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}

			if
				(
					other != null &&
					_StyleEqualityComparer._styleEqualityComparer._equalsWith(style, other.style) &&
					content == other.content
				)
			{
				return true;
			}

			return false;
		}
	}
}
