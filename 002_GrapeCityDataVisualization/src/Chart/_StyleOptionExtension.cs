/*
 * Merges and compares chart style options, each made of six fields: fill, fill opacity, stroke,
 * stroke opacity, stroke width and dash array. The merge methods copy only the fields that the
 * source has set onto a destination. A destination of the internal kind is written through its
 * setter methods, any other through its properties. The four comparison methods check either every
 * field or only the line fields. Two of them first resolve each unset field from a per-side base
 * style.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/// @internal
	public partial class  _StyleOptionExtension
	{
		/// @internal
		static public void _mergeStyleOption(IStyleOption dst, IStyleOption src)
		{
			// A null on either side makes the merge do nothing, so callers need not guard.
			if (dst == null || src == null)
				return;

			// Internal destinations are routed to the setter-based merge, and the return stops the
			// fields from also being assigned through the properties below.
			if (dst is IInternalStyleOption)
			{
				_mergeToInternalStyleOption(dst as IInternalStyleOption, src);
				return;
			}

			// Each field is copied only when the source sets it, so the destination keeps its own
			// values elsewhere; a source with only strokeWidth 3 changes dst.strokeWidth alone.
			if (src.strokeOpacity != null)
			{
				dst.strokeOpacity = src.strokeOpacity;
			}
			if (src.fill != null)
			{
				// Fill and stroke go through _cloneOf on the shared marker instance before being
				// stored, while the scalar fields are assigned as they are.
				dst.fill = _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.fill);
			}
			if (src.fillOpacity != null)
			{
				dst.fillOpacity = src.fillOpacity;
			}
			if (src.stroke != null)
			{
				dst.stroke = _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.stroke);
			}
			if (src.strokeWidth != null)
			{
				dst.strokeWidth = src.strokeWidth;
			}
			if (src.strokeDasharray != null)
			{
				dst.strokeDasharray = src.strokeDasharray;
			}
		}

		/// @internal
		static public void _mergeToInternalStyleOption(IInternalStyleOption dst, IStyleOption src)
		{
			if (dst == null || src == null)
				return;

			// This covers the same six fields with the same skip-when-null rule as
			// _mergeStyleOption, so a field added to one merge path must be added to the other.
			if (src.strokeOpacity != null)
				dst._setStrokeOpacity(src.strokeOpacity);
			if (src.fill != null)
				dst._setFill(_ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.fill));
			if (src.fillOpacity != null)
				dst._setFillOpacity(src.fillOpacity);
			if (src.stroke != null)
				dst._setStroke(_ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.stroke));
			if (src.strokeWidth != null)
				dst._setStrokeWidth(src.strokeWidth);
			if (src.strokeDasharray != null)
				dst._setStrokeDasharray(src.strokeDasharray);
		}

		/// @internal
		static public bool _isStyleOptionEquals(IStyleOption a, IStyleOption b)
		{
			// Interfaces compare by reference here, so one instance, or two nulls, is equal at
			// once. When only one side is null, each of its fields is read as null below.
			if (a == b)
				return true;
			var aFill = a == null ? null : a.fill;
			var bFill = b == null ? null : b.fill;
			var aStroke = a == null ? null : a.stroke;
			var bStroke = b == null ? null : b.stroke;
			var afillOpacity = a == null ? null : a.fillOpacity;
			var bfillOpacity = b == null ? null : b.fillOpacity;
			var astrokeOpacity = a == null ? null : a.strokeOpacity;
			var bstrokeOpacity = b == null ? null : b.strokeOpacity;
			var astrokeDasharray = a == null ? null : a.strokeDasharray;
			var bstrokeDasharray = b == null ? null : b.strokeDasharray;
			var astrokeWidth = a == null ? null : a.strokeWidth;
			var bstrokeWidth = b == null ? null : b.strokeWidth;


			// Every one of the six fields must match, and the nesting stops at the first mismatch.
			// Fill opacity and dash array use the == operator, colours use the colour comparer and
			// the remaining numbers use the number comparer.
			if (afillOpacity == bfillOpacity)
			{
				if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aFill, bFill))
				{
					if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke))
					{
						if (astrokeDasharray == bstrokeDasharray)
						{
							if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeWidth, bstrokeWidth))
							{
								if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeOpacity, bstrokeOpacity))
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// @internal
		static public bool _isStyleOptionLineEquals(IStyleOption a, IStyleOption b)
		{
			// Fill and fill opacity are never read, so two styles that differ only in their fill
			// compare as equal here.
			if (a == b)
				return true;

			var aStroke = a == null ? null : a.stroke;
			var bStroke = b == null ? null : b.stroke;
			var astrokeOpacity = a == null ? null : a.strokeOpacity;
			var bstrokeOpacity = b == null ? null : b.strokeOpacity;
			var astrokeDasharray = a == null ? null : a.strokeDasharray;
			var bstrokeDasharray = b == null ? null : b.strokeDasharray;
			var astrokeWidth = a == null ? null : a.strokeWidth;
			var bstrokeWidth = b == null ? null : b.strokeWidth;


			if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke))
			{
				if (astrokeDasharray == bstrokeDasharray)
				{
					if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeWidth, bstrokeWidth))
					{
						if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeOpacity, bstrokeOpacity))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// @internal
		static public bool _isStyleOptionLineWithBaseStyleEquals(IStyleOption a, IStyleOption b, IStyleOption aBaseStyle, IStyleOption bBaseStyle)
		{
			if (a == b)
				return true;

			// Each field takes the style's own value when it is set, else the base style's value.
			// For example, if a.strokeWidth is unset, aBaseStyle.strokeWidth is 2 and
			// b.strokeWidth is 2, both widths resolve to 2.
			var aStroke = (a != null && a.stroke != null) ? a.stroke 
				: ((aBaseStyle == null ? null : aBaseStyle.stroke));
			var bStroke = (b != null && b.stroke != null) ? b.stroke
				: ((bBaseStyle == null ? null : bBaseStyle.stroke));
			var astrokeOpacity = a != null && a.strokeOpacity != null ? a.strokeOpacity : ((aBaseStyle == null ? null : aBaseStyle.strokeOpacity));
			var bstrokeOpacity = b != null && b.strokeOpacity != null ? b.strokeOpacity : ((bBaseStyle == null ? null : bBaseStyle.strokeOpacity));
			var astrokeDasharray = a != null && a.strokeDasharray != null ? a.strokeDasharray
				: ((aBaseStyle == null ? null : aBaseStyle.strokeDasharray));
			var bstrokeDasharray = b != null && b.strokeDasharray != null ? b.strokeDasharray
				: ((bBaseStyle == null ? null : bBaseStyle.strokeDasharray));
			var astrokeWidth = a != null && a.strokeWidth != null ? a.strokeWidth : ((aBaseStyle == null ? null : aBaseStyle.strokeWidth));
			var bstrokeWidth = b != null && b.strokeWidth != null ? b.strokeWidth : ((bBaseStyle == null ? null : bBaseStyle.strokeWidth));


			// The four line fields are checked as in _isStyleOptionLineEquals, but on the values
			// resolved against the base styles.
			if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke))
			{
				if (astrokeDasharray == bstrokeDasharray)
				{
					if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeOpacity, bstrokeOpacity))
					{
						if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeWidth, bstrokeWidth))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// @internal
		static public bool _isStyleOptionWithBaseStyleEquals(IStyleOption a, IStyleOption b, IStyleOption aBaseStyle, IStyleOption bBaseStyle)
		{
			// This is the full six-field comparison with base-style fallback; the early reference
			// check skips the base styles altogether.
			if (a == b)
				return true;

			var aStroke = (a != null && a.stroke != null) ? a.stroke
				: ((aBaseStyle == null ? null : aBaseStyle.stroke));
			var bStroke = (b != null && b.stroke != null) ? b.stroke
				: ((bBaseStyle == null ? null : bBaseStyle.stroke));
			var astrokeOpacity = a != null && a.strokeOpacity != null ? a.strokeOpacity : ((aBaseStyle == null ? null : aBaseStyle.strokeOpacity));
			var bstrokeOpacity = b != null && b.strokeOpacity != null ? b.strokeOpacity : ((bBaseStyle == null ? null : bBaseStyle.strokeOpacity));
			var astrokeDasharray = a != null && a.strokeDasharray != null ? a.strokeDasharray
				: ((aBaseStyle == null ? null : aBaseStyle.strokeDasharray));
			var bstrokeDasharray = b != null && b.strokeDasharray != null ? b.strokeDasharray
				: ((bBaseStyle == null ? null : bBaseStyle.strokeDasharray));
			var astrokeWidth = a != null && a.strokeWidth != null ? a.strokeWidth : ((aBaseStyle == null ? null : aBaseStyle.strokeWidth));
			var bstrokeWidth = b != null && b.strokeWidth != null ? b.strokeWidth : ((bBaseStyle == null ? null : bBaseStyle.strokeWidth));

			// Fill and fill opacity fall back to the base style in the same way as the stroke
			// fields above.
			var aFill = (a != null && a.fill != null) ? a.fill
				: ((aBaseStyle == null ? null : aBaseStyle.fill));
			var bFill = (b != null && b.fill != null) ? b.fill
				: ((bBaseStyle == null ? null : bBaseStyle.fill));
			var afillOpacity = a != null && a.fillOpacity != null ? a.fillOpacity : ((aBaseStyle == null ? null : aBaseStyle.fillOpacity));
			var bfillOpacity = b != null && b.fillOpacity != null ? b.fillOpacity : ((bBaseStyle == null ? null : bBaseStyle.fillOpacity));


			// The checks and their order match _isStyleOptionEquals, applied to the resolved
			// values.
			if (afillOpacity == bfillOpacity)
			{
				if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aFill, bFill))
				{
					if (_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke))
					{
						if (astrokeDasharray == bstrokeDasharray)
						{
							if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeWidth, bstrokeWidth))
							{
								if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(astrokeOpacity, bstrokeOpacity))
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
	}
}
