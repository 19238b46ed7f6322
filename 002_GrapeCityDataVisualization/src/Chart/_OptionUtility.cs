/*
 * Converts chart option objects into rendering styles and colors, and holds a few comparison and
 * parsing helpers used while reading options. The _apply methods overlay only the option fields
 * that are set onto an existing IStyle, while the _copy methods assign every field, including
 * nulls. Color options pass through _colorFromOption, which picks a builder for CSS, pattern,
 * linear-gradient or radial-gradient options. Gradient builders normalise color stops with
 * _colorStopsFromOptions and _interpolateColorStops, and radial gradients derive their center and
 * radius from position and extent keywords in a unit square. There is no shared state: each call
 * changes only the style passed to it or returns new objects.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Every member apart from the constructor is static and no fields are kept, so calls can be
    /// made in any order.
    /// </summary>
    public class _OptionUtility {
		public _OptionUtility() {
		}

		/// <summary>
		/// The color utility is called only for non-blank text: input that is empty after trimming
		/// returns an empty string directly.
		/// </summary>
		public static string _toStringColorFromString(string value) {
			value = value.trim();
			if (value == "") {
				return "";
			}
			return _ColorUtility._toStringColor(value);
		}

		/// <summary>
		/// When the data value is a date and the configured value is a string, the string is parsed
		/// as a date before comparing. An unparseable string is replaced by whatever
		/// _toDataValueTypeOrNull returns for a null date. Every other pairing, and a null data
		/// value, is compared as given.
		/// </summary>
		public static bool _isDataEqualsConfigData(DataValueType dataValue, DataValueType configValue) {
			if (dataValue != null) {
				if (_DataValueTypeUtility._isDate(dataValue)) {
					if (_DataValueTypeUtility._isString(configValue)) {
						configValue = _DataValueTypeUtility._toDataValueTypeOrNull(_parseDate(_DataValueTypeUtility._toString(configValue)));
					}
				}
			}
			return _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValue, configValue);
		}

		/// <summary>
		/// Returns true for a null option or when all six fill and stroke fields are null. A
		/// non-null fill or stroke counts as set even if it would resolve to no color.
		/// </summary>
		public static bool _isEmtpyStyleOption(IStyleOption option) {
			if (option == null) {
				return true;
			}
			if (option.fillOpacity == null && option.fill == null && option.strokeOpacity == null && option.stroke == null && option.strokeWidth == null && option.strokeDasharray == null) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the text fields that are set overwrite the style; the rest keep their current
		/// values. Option names map onto differently named style fields, such as opacity to
		/// textOpacity and color to textFill. The color is assigned as given, without passing
		/// through _colorFromOption.
		/// </summary>
		public static void _applyTextStyleOption(IStyle style, ITextStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.fontFamily != null) {
				style.fontFamily = option.fontFamily;
			}
			if (option.fontSize != null) {
				style.fontSize = option.fontSize;
			}
			if (option.fontWeight != null) {
				style.fontWeight = option.fontWeight;
			}
			if (option.fontStyle != null) {
				// A fontStyle value that _toNonNullEnum cannot resolve falls back to
				// FontStyle.Normal.
				style.fontStyle = _EnumExtension._toNonNullEnum<FontStyle>(option.fontStyle, FontStyle.Normal);
			}
			if (option.opacity != null) {
				style.textOpacity = option.opacity;
			}
			if (option.color != null) {
				style.textFill = option.color;
			}
			// Each decoration flag is checked separately, so setting underline alone leaves
			// overline and line-through untouched.
			if (option.textDecoration != null) {
				if (option.textDecoration.overline != null) {
					style.textOverline = option.textDecoration.overline;
				}
				if (option.textDecoration.lineThrough != null) {
					style.textLineThrough = option.textDecoration.lineThrough;
				}
				if (option.textDecoration.underline != null) {
					style.textUnderline = option.textDecoration.underline;
				}
			}
			if (option.writingMode != null) {
				style.textWritingMode = option.writingMode;
			}
		}

		/// <summary>
		/// Applies the six fill and stroke fields from the data point option itself. Its
		/// symbolStyle, lineStyle, altStyle and backgroundStyle are handled by the separate methods
		/// below.
		/// </summary>
		public static void _applyDataPointStyleOption(IStyle style, IDataPointStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
			if (option.fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
		}

		/// <summary>
		/// Does the same six-field overlay as _applyDataPointStyleOption, but reads from the nested
		/// symbolStyle and does nothing when either level is null.
		/// </summary>
		public static void _applyDataPointSymbolStyleOption(IStyle style, IDataPointStyleOption dataPointOption) {
			if (dataPointOption == null || dataPointOption.symbolStyle == null) {
				return;
			}
			IStyleOption option = dataPointOption.symbolStyle;
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
			if (option.fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
		}

		/// <summary>
		/// Only the stroke fields of lineStyle are applied; any fill in it is ignored.
		/// </summary>
		public static void _applyDataPointLineStyleOption(IStyle style, IDataPointStyleOption pointStyleOption) {
			if (pointStyleOption == null || pointStyleOption.lineStyle == null) {
				return;
			}
			_applyLineStyleFromStyleOption(style, pointStyleOption.lineStyle);
		}

		public static void _applyDataPointAltlStyleOption(IStyle style, IDataPointStyleOption dataPointOption) {
			var option = dataPointOption == null ? null : dataPointOption.altStyle;
			if (option == null) {
				return;
			}
			_applyStyleOption(style, option);
		}

		/// <summary>
		/// A fill or stroke option that is set but resolves to null, such as a CSS option with no
		/// color, clears the existing style value instead of leaving it.
		/// </summary>
		public static void _applyStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
		}

		/// <summary>
		/// Applies the same six fields, with the same null handling, as _applyStyleOption.
		/// </summary>
		public static void _applyDataLabelStyleFromStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
		}

		/// <summary>
		/// Fill-only and line-only counterparts of _applyStyleOption: used together they cover all
		/// six fields.
		/// </summary>
		public static void _applyFillStyleFromStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
		}

		public static void _applyLineStyleFromStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
		}

		/// <summary>
		/// A null option leaves the stroke alone, but a non-null option of an unrecognised kind
		/// sets it to null.
		/// </summary>
		public static void _applyStrokeOption(IStyle style, IColorOption option) {
			if (option == null) {
				return;
			}
			style.stroke = _colorFromOption(option);
		}

		public static void _applyFillOption(IStyle style, IColorOption option) {
			if (option == null) {
				return;
			}
			style.fill = _colorFromOption(option);
		}

		/// <summary>
		/// The option itself is read without a null check, so callers must pass a non-null data
		/// point option.
		/// </summary>
		public static void _applyBackgroundStyleOption(IStyle style, IDataPointStyleOption option) {
			if (option.backgroundStyle != null) {
				_applyStyleOption(style, option.backgroundStyle);
			}
		}

		/// <summary>
		/// The type checks run in a fixed order and the first match wins, so an option that
		/// implements more than one interface is treated as a pattern before any other kind. An
		/// unmatched option returns null.
		/// </summary>
		public static IColor _colorFromOption(IColorOption option) {
			if (option == null) {
				return null;
			}
			if (option is IPatternOption) {
				return _patternColorFromOption(option as IPatternOption);
			}
			if (option is ICssColorOption) {
				return _cssColorFromOption(option as ICssColorOption);
			}
			if (option is ILinearGradientOption) {
				return _linearGradientColorFromOption(option as ILinearGradientOption);
			}
			if (option is IRadialGradientOption) {
				return _radialGradientColorFromOption(option as IRadialGradientOption);
			}
			return null;
		}

		/// <summary>
		/// The style starts from _StyleUtility._buildStyle, which receives only fillOpacity. The
		/// other set fields are then laid over it in the same way as in _applyStyleOption. A null
		/// option returns null rather than an empty style.
		/// </summary>
		public static IStyle _createStyleFromOption(IStyleOption option) {
			if (option == null) {
				return null;
			}

			IStyle style = null;
			double? fillOpacity = null;

			fillOpacity = option.fillOpacity;
			style = _StyleUtility._buildStyle(fillOpacity, null, null, null, null, null, null);
			if (fillOpacity != null) {
				style.fillOpacity = option.fillOpacity;
			}
			if (option.fill != null) {
				style.fill = _colorFromOption(option.fill);
			}
			if (option.strokeOpacity != null) {
				style.strokeOpacity = option.strokeOpacity;
			}
			if (option.stroke != null) {
				style.stroke = _colorFromOption(option.stroke);
			}
			if (option.strokeWidth != null) {
				style.strokeWidth = option.strokeWidth;
			}
			if (option.strokeDasharray != null) {
				style.strokeDasharray = option.strokeDasharray;
			}
			return style;
		}

		/// <summary>
		/// Unlike the _apply methods, these assign every field unconditionally, so a null option
		/// field clears the matching style value.
		/// </summary>
		public static void _copyFillStyleFromStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			style.fillOpacity = option.fillOpacity;
			style.fill = _colorFromOption(option.fill);
		}

		public static void _copyLineStyleFromStyleOption(IStyle style, IStyleOption option) {
			if (option == null) {
				return;
			}
			style.strokeOpacity = option.strokeOpacity;
			style.stroke = _colorFromOption(option.stroke);
			style.strokeWidth = option.strokeWidth;
			style.strokeDasharray = option.strokeDasharray;
		}

		private static ICssColor _cssColorFromOption(ICssColorOption option) {
			if (option.color == null) {
				return null;
			}
			return new _CssColor(option.color);
		}

		/// <summary>
		/// A missing angle is treated as 0 degrees.
		/// </summary>
		private static ILinearGradientColor _linearGradientColorFromOption(ILinearGradientOption option) {
			return _LinearGradientColor._fromDegree(_Utility._toNonNullNumber(option.angle, 0), _colorStopsFromOptions(option.colorStops));
		}

		private static IRadialGradientColor _radialGradientColorFromOption(IRadialGradientOption option) {
			IPoint position = null;
			double r = 0;
			IRadialGradientOption radial = option;

			position = _gradientPositionFromOption(radial.position);
			r = _radiusFromExtentKeyword(radial.extentKeyword, position);
			// The same center and radius are passed for both point and radius argument pairs.
			return new _RadialGradientColor(position, r, position, r, _colorStopsFromOptions(radial.colorStops));
		}

		/// <summary>
		/// Reads the horizontal keyword from the first entry and the vertical keyword from the
		/// second. Left and Top use the offset directly, while Right and Bottom measure it from the
		/// far edge: Right with offset 0.25 gives x = 0.75. A missing entry or any other keyword
		/// leaves that coordinate at 0.
		/// </summary>
		private static IPoint _gradientPositionFromOption(List<IGradientPositionOption> positions) {
			IPoint result = DrawingFactory.buildPoint(0, 0);
			if (positions == null || positions.Count <= 0) {
				return result;
			}
			var keyword = TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 0).keyword;
			if (keyword == GradientPositionKeyword.Left) {
				result.x = TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 0).offset;
			} else if (keyword == GradientPositionKeyword.Right) {
				result.x = 1 - TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 0).offset;
			}
			if (positions.Count > 1) {
				keyword = TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 1).keyword;
				if (keyword == GradientPositionKeyword.Top) {
					result.y = TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 1).offset;
				} else if (keyword == GradientPositionKeyword.Bottom) {
					result.y = 1 - TypeScript.ArrayExtension.@get<IGradientPositionOption>(positions, 1).offset;
				}
			}
			return result;
		}

		/// <summary>
		/// xDistance and yDistance are the distances from the center to the nearest vertical and
		/// horizontal edges of the unit square. For center (0.2, 0.5): closest-side gives 0.2,
		/// closest-corner gives sqrt(0.29) ≈ 0.539, farthest-side gives max(0.8, 0.5) = 0.8, and
		/// farthest-corner gives sqrt(0.89) ≈ 0.943. Any other keyword yields 0.
		/// </summary>
		private static double _radiusFromExtentKeyword(GradientExtentKeyword keyword, IPoint position) {
			double yDistance = 0;
			double xDistance = TypeScript.Math.min(position.x, 1 - position.x);
			yDistance = TypeScript.Math.min(position.y, 1 - position.y);
			switch (keyword) {
				case GradientExtentKeyword.ClosestSide:
					return TypeScript.Math.min(xDistance, yDistance);
				case GradientExtentKeyword.ClosestCorner:
					return TypeScript.Math.sqrt(new System.Nullable<double>(xDistance * xDistance + yDistance * yDistance));
				case GradientExtentKeyword.FarthestSide:
					return TypeScript.Math.max(1 - xDistance, 1 - yDistance);
				case GradientExtentKeyword.FarthestCorner:
					return TypeScript.Math.sqrt(new System.Nullable<double>((1 - xDistance) * (1 - xDistance) + (1 - yDistance) * (1 - yDistance)));
			}
			return 0;
		}

		/// <summary>
		/// A missing color and any path without a style fall back to fixed default values. An empty
		/// or missing pattern list is replaced by one entry with null content and style, so the
		/// result always holds at least one path.
		/// </summary>
		private static IPatternColor _patternColorFromOption(IPatternOption option) {
			IColor color = null;
			List<IPathWithStyle> pattern = null;
			List<IPathWithStyleOption> baseOptions = null;
			if (option.color == null) {
				color = new _CssColor("#7F7F7F");
			} else {
				color = _colorFromOption(option.color);
			}
			baseOptions = option.pattern;
			pattern = new List<IPathWithStyle>();
			if (baseOptions == null || baseOptions.Count == 0) {
				baseOptions = new List<IPathWithStyleOption>() { new _PathWithStyleOption(null, null) };
			}
			foreach (var pathOption in baseOptions) {
				var content = pathOption.content;
				if (content == "" || content == null) {
					content = "P 9,0 M 10,0 -10,0 M 0,10 0,-10";
				}
				IStyle style = null;
				if (pathOption.style == null) {
					style = _StyleUtility._buildFillStyle(null, "#7F7F7F");
				} else {
					style = _createStyleFromOption(pathOption.style);
				}
				// Whitespace is removed before splitting. Only when the split gives exactly two
				// pieces and the first is "M" is the second piece stored. Every other content is
				// stored as written, with its whitespace kept.
				var parts = content.replace(new TypeScript.RegExp(@"\s*", ""), "").split(new TypeScript.RegExp(@"\,|\,|(?=\s*[MmZZlHhVvCcSsQqTtAa])", ""));
				if (parts != null && parts.Count == 2) {
					if (TypeScript.ArrayExtension.@get<string>(parts, 0) == "M") {
						TypeScript.ArrayExtension.push<IPathWithStyle>(pattern, new _PathWithStyle(style, TypeScript.ArrayExtension.@get<string>(parts, 1)));
						continue;
					}
				}
				TypeScript.ArrayExtension.push<IPathWithStyle>(pattern, new _PathWithStyle(style, content));
			}
			return new _PatternColor(color, pattern);
		}

		/// <summary>
		/// Turns color stop options into concrete stops and fills in missing stop values by spacing
		/// them evenly between known neighbours. A null first stop counts as 0 and a null last stop
		/// as 1. For stops [0.2, null, null, 1.0], the run from index 0 to 3 is spread with step
		/// 0.8/3, giving 0.2, 0.467 and 0.733, and the final stop is added after the loop at 1.0.
		/// </summary>
		private static List<IColorStop> _colorStopsFromOptions(List<IColorStopOption> options) {
			double startStop = 0;
			var startIndex = 0;
			var endIndex = 0;
			double endStop = 0;
			var count = options != null ? options.Count : 0;
			var list = new List<IColorStop>();
			for (var i = 0; i < count; i += 1)
			{
				var colorStopOption = TypeScript.ArrayExtension.@get<IColorStopOption>(options, i);
				var stop = colorStopOption.stop;
				if (stop == null) {
					if (i == 0) {
						startIndex = i;
						startStop = 0;
					}
					// Null stops in the middle are skipped here and take their values only when
					// the next explicit stop, or the end of the list, closes the run.
					if (i != count - 1) {
						continue;
					}
					endIndex = i;
					endStop = 1;
					// Guards against a zero-length run, which would make _interpolateColorStops
					// throw. This happens for a single option, or for an explicit first stop that
					// only opens a run.
					if (endIndex <= startIndex) {
						continue;
					}
					TypeScript.ArrayExtension.push<IColorStop>(list, TypeScript.ArrayExtension.toArray<IColorStop>(_interpolateColorStops(options, startStop, startIndex, endStop, endIndex)));
					startIndex = endIndex;
					startStop = endStop;
				} else {
					if (i == 0) {
						startIndex = i;
						startStop = stop.Value;
					}
					endIndex = i;
					endStop = stop.Value;
					if (endIndex <= startIndex) {
						continue;
					}
					TypeScript.ArrayExtension.push<IColorStop>(list, TypeScript.ArrayExtension.toArray<IColorStop>(_interpolateColorStops(options, startStop, startIndex, endStop, endIndex)));
					startIndex = endIndex;
					startStop = endStop;
				}
			}
			// _interpolateColorStops leaves out each run's end index, so the last stop is added
			// here. An empty list skips this and returns no stops; a single null stop is placed at
			// 1.
			if (0 <= endIndex && endIndex < count) {
				TypeScript.ArrayExtension.push<IColorStop>(list, new _ColorStop(TypeScript.ArrayExtension.@get<IColorStopOption>(options, endIndex).color, endStop));
			}
			return list;
		}

		/// <summary>
		/// Returns stops for indices from startIndex up to but not including endIndex, spaced
		/// linearly between startStop and endStop. An empty or reversed range throws
		/// InvalidColorStops.
		/// </summary>
		private static List<IColorStop> _interpolateColorStops(List<IColorStopOption> options, double startStop, double startIndex, double endStop, double endIndex) {
			if (startIndex >= endIndex) {
				throw new RuntimeError(ErrorCode.InvalidColorStops, new object[]
				{
					startStop,
					startIndex,
					endStop,
					endIndex
				});
			}
			var step = (endStop - startStop) / (endIndex - startIndex);
			var list = new List<IColorStop>();
			for (var index = startIndex; index < endIndex; index += 1)
			{
				var colorStopOption = TypeScript.ArrayExtension.@get<IColorStopOption>(options, index);
				TypeScript.ArrayExtension.push<IColorStop>(list, new _ColorStop(colorStopOption.color, startStop + (index - startIndex) * step));
			}
			return list;
		}

		/// <summary>
		/// Returns null when _Utility._parseDate gives no value. Otherwise the numeric result is
		/// wrapped in a Date built with a null time zone.
		/// </summary>
		private static TypeScript.Date _parseDate(string text) {
			double? num = _Utility._parseDate(text);
			if (num != null) {
				return new TypeScript.Date(num, (TimeZoneInfo)null);
			}
			return null;
		}
	}
}
