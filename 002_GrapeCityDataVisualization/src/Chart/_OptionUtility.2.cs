/*
 * Turns chart option objects (text, fill, stroke, color, gradient and pattern settings) into
 * drawing-side styles and colors, and compares data values with configured values. Most apply
 * methods merge: they copy only the non-null option properties onto an existing IStyle, so values
 * set earlier survive. The copy methods overwrite even with null, and _createStyleFromOption
 * builds a new style. Every color option goes through _colorFromOption, which picks a pattern,
 * CSS, linear-gradient or radial-gradient builder by runtime type. Both gradient builders share
 * one color-stop pass that fills in missing stop positions by linear interpolation.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OptionUtility
    {
        public static string _toStringColorFromString(string value)
        {
            // Trimming first means a value of only whitespace becomes "" and is returned as ""
            // without being handed to the color utility.
            value = value.trim();

            return value == "" ? "" : _ColorUtility._toStringColor(value);
        }

        /// <summary>
        /// A config value given as text is parsed into a date before comparison, but only when the
        /// data value is a non-null date. In every other case both values go to the equality
        /// comparer as they are.
        /// </summary>
        public static bool _isDataEqualsConfigData(DataValueType dataValue, DataValueType configValue)
        {
            if(dataValue != null)
            {
                if (dataValue._isDate())
                {
                    if (configValue._isString())
                    {
                        configValue = new DataValueType(_DateStringParser._dateStringParser._parseDate(configValue._toString()));
                    }
                }
            }

            return _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValue, configValue);
        }

        public static bool _isEmtpyStyleOption(IStyleOption option)
        {
            // A null option counts as not empty. Otherwise the result is true only when all six
            // fill and stroke properties are null; any other properties of the option are not
            // checked.
            return option == null ? false : option.fillOpacity == null && option.fill == null && option.strokeOpacity == null && option.stroke == null && option.strokeWidth == null && option.strokeDasharray == null;
        }

        /// <summary>
        /// Merge semantics: each non-null option property overwrites its style counterpart, and
        /// null properties leave the style unchanged. Option opacity and color land in textOpacity
        /// and textFill, not in the shape fill properties.
        /// </summary>
        public static void _applyTextStyleOption(IStyle style, ITextStyleOption option)
        {
            if (option == null)
                return;

            if (option.fontFamily != null)
                style.fontFamily = option.fontFamily;

            if (option.fontSize != null)
                style.fontSize = option.fontSize;

            if (option.fontWeight != null)
                style.fontWeight = option.fontWeight;

            if (option.fontStyle != null)
                style.fontStyle = _EnumExtension._toNonNullEnum(option.fontStyle, FontStyle.normal);

            if (option.opacity != null)
                style.textOpacity = option.opacity;

            if (option.color != null)
                style.textFill = option.color;

            // The three decoration flags are applied independently, so setting only underline
            // keeps any overline or line-through already on the style.
            if(option.textDecoration != null)
            {
                if (option.textDecoration.overline != null)
                    style.textOverline = option.textDecoration.overline;

                if (option.textDecoration.lineThrough != null)
                    style.textLineThrough = option.textDecoration.lineThrough;

                if (option.textDecoration.underline != null)
                    style.textUnderline = option.textDecoration.underline;
            }

            if (option.writingMode != null)
                style.textWritingMode = option.writingMode;
        }

        /// <summary>
        /// Fill and stroke are converted through _colorFromOption. If that returns null for an
        /// unrecognized color type, the style's color is cleared even though the option was
        /// non-null.
        /// </summary>
        public static void _applyDataPointStyleOption(IStyle style, IDataPointStyleOption option)
        {
            if (option == null)
                return;

            if (option.fill != null)
                style.fill = _colorFromOption(option.fill);

            if (option.fillOpacity != null)
                style.fillOpacity = option.fillOpacity;

            if (option.stroke != null)
                style.stroke = _colorFromOption(option.stroke);

            if (option.strokeOpacity != null)
                style.strokeOpacity = option.strokeOpacity;

            if (option.strokeWidth != null)
                style.strokeWidth = option.strokeWidth;

            if (option.strokeDasharray != null)
                style.strokeDasharray = option.strokeDasharray;
        }

        /// <summary>
        /// Properties are read from the nested symbolStyle, not from the data point option itself.
        /// Without a symbolStyle the style is left untouched.
        /// </summary>
        public static void _applyDataPointSymbolStyleOption(IStyle style, IDataPointStyleOption dataPointOption)
        {
            if (dataPointOption == null)
                return;

            if (dataPointOption.symbolStyle != null)
            {
                var option = dataPointOption.symbolStyle;

                if (option.fill != null)
                    style.fill = _colorFromOption(option.fill);

                if (option.fillOpacity != null)
                    style.fillOpacity = option.fillOpacity;

                if (option.stroke != null)
                    style.stroke = _colorFromOption(option.stroke);

                if (option.strokeOpacity != null)
                    style.strokeOpacity = option.strokeOpacity;

                if (option.strokeWidth != null)
                    style.strokeWidth = option.strokeWidth;

                if (option.strokeDasharray != null)
                    style.strokeDasharray = option.strokeDasharray;
            }

        }

        /// <summary>
        /// Only the stroke-related subset of the nested lineStyle is merged, through
        /// _applyLineStyleFromStyleOption.
        /// </summary>
        public static void _applyDataPointLineStyleOption(IStyle style, IDataPointStyleOption pointStyleOption)
        {
            if (pointStyleOption == null)
                return;

            if (pointStyleOption.lineStyle != null)
                _applyLineStyleFromStyleOption(style, pointStyleOption.lineStyle);
        }

        public static void _applyStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            if (option.fillOpacity != null)
                style.fillOpacity = option.fillOpacity;

            if (option.fill != null)
                style.fill = _colorFromOption(option.fill);

            if (option.strokeOpacity != null)
                style.strokeOpacity = option.strokeOpacity;

            if (option.stroke != null)
                style.stroke = _colorFromOption(option.stroke);

            if (option.strokeWidth != null)
                style.strokeWidth = option.strokeWidth;

            if (option.strokeDasharray != null)
                style.strokeDasharray = option.strokeDasharray;
        }

        /// <summary>
        /// Same merge as _applyStyleOption, kept as a separate entry point for data labels.
        /// </summary>
        public static void _applyDataLabelStyleFromStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            if (option.fillOpacity != null)
                style.fillOpacity = option.fillOpacity;

            if (option.fill != null)
                style.fill = _colorFromOption(option.fill);

            if (option.strokeOpacity != null)
                style.strokeOpacity = option.strokeOpacity;

            if (option.stroke != null)
                style.stroke = _colorFromOption(option.stroke);

            if (option.strokeWidth != null)
                style.strokeWidth = option.strokeWidth;

            if (option.strokeDasharray != null)
                style.strokeDasharray = option.strokeDasharray;
        }

        /// <summary>
        /// Merges just fillOpacity and fill; stroke properties on the style are not touched.
        /// </summary>
        public static void _applyFillStyleFromStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            if (option.fillOpacity != null)
                style.fillOpacity = option.fillOpacity;

            if (option.fill != null)
                style.fill = _colorFromOption(option.fill);
        }

        /// <summary>
        /// Merges just the four stroke properties; fill on the style is not touched.
        /// </summary>
        public static void _applyLineStyleFromStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            if (option.strokeOpacity != null)
                style.strokeOpacity = option.strokeOpacity;

            if (option.stroke != null)
                style.stroke = _colorFromOption(option.stroke);

            if (option.strokeWidth != null)
                style.strokeWidth = option.strokeWidth;

            if (option.strokeDasharray != null)
                style.strokeDasharray = option.strokeDasharray;
        }

        /// <summary>
        /// No other style property changes, and the stroke is always replaced when the option is
        /// non-null.
        /// </summary>
        public static void _applyStrokeOption(IStyle style, IColorOption option)
        {
            if (option == null)
                return;

            style.stroke = _colorFromOption(option);
        }

        public static void _applyFillOption(IStyle style, IColorOption option)
        {
            if (option == null)
                return;

            style.fill = _colorFromOption(option);
        }

        /// <summary>
        /// option itself must be non-null, because only its backgroundStyle is checked before use.
        /// </summary>
        public static void _applyBackgroundStyleOption(IStyle style, IDataPointStyleOption option)
        {
            if (option.backgroundStyle != null)
                _applyStyleOption(style, option.backgroundStyle);
        }

        /// <summary>
        /// Pattern is tested first, so an object that implements several of these interfaces is
        /// treated as a pattern. An unknown option type yields null.
        /// </summary>
        public static IColor _colorFromOption(IColorOption option)
        {
            if (option == null)
                return null;

            if (option is IPatternOption)
                return _colorFromPatternOption(option as IPatternOption);
            else if (option is ICssColorOption)
                return _cssColorFromOption(option as ICssColorOption);
            else if (option is ILinearGradientOption)
                return _linearGradientColorFromOption(option as ILinearGradientOption);
            else if (option is IRadialGradientOption)
                return _radialGradientColorFromOption(option as IRadialGradientOption);

            return null;
        }

        public static IStyle _createStyleFromOption(IStyleOption option)
        {
            // The style is built before the null check, yet a null option still returns null
            // rather than this empty style.
            var style = _StyleUtility._buildStyle(fill: null, stroke: null);

            if (option == null)
                return null;

            if (option.fillOpacity != null)
                style.fillOpacity = option.fillOpacity;

            if (option.fill != null)
                style.fill = _colorFromOption(option.fill);

            if (option.strokeOpacity != null)
                style.strokeOpacity = option.strokeOpacity;

            if (option.stroke != null)
                style.stroke = _colorFromOption(option.stroke);

            if (option.strokeWidth != null)
                style.strokeWidth = option.strokeWidth;

            if (option.strokeDasharray != null)
                style.strokeDasharray = option.strokeDasharray;

            return style;
        }

        /// <summary>
        /// Unlike the apply methods, this assigns without null checks, so a null fill or
        /// fillOpacity in the option clears the style's value.
        /// </summary>
        public static void _copyFillStyleFromStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            style.fillOpacity = option.fillOpacity;
            style.fill = _colorFromOption(option.fill);
        }

        public static void _copyLineStyleFromStyleOption(IStyle style, IStyleOption option)
        {
            if (option == null)
                return;

            // All four stroke properties are overwritten, so nulls in the option clear them on the
            // style.
            style.strokeOpacity = option.strokeOpacity;
            style.stroke = _colorFromOption(option.stroke);
            style.strokeWidth = option.strokeWidth;
            style.strokeDasharray = option.strokeDasharray;
        }

        private static ICssColor _cssColorFromOption(ICssColorOption option)
        {
            if (option.color == null)
                return null;

            return new _CssColor(option.color);
        }

        private static ILinearGradientColor _linearGradientColorFromOption(ILinearGradientOption option)
        {
            // The angle is run through _toNonNullNumber so a missing value is turned into a number
            // before the degree conversion. The stops have their positions filled in by
            // _colorStopsFromColorStopOptions.
            var color = _LinearGradientColor._fromDegree(_Utility._toNonNullNumber(option.angle), _colorStopsFromColorStopOptions(option.colorStops));
            return color;
        }

        private static IRadialGradientColor _radialGradientColorFromOption(IRadialGradientOption option)
        {
            IPoint position = _getPositionFromRadialGradientOption(option.position);
            double extent = _getExtentFromRadialGradientOption(option.extentKeyword, position);

            // The same center and radius are passed for both circles, so the gradient radiates
            // from a single circle.
            return new _RadialGradientColor(position, extent, position, extent, _colorStopsFromColorStopOptions(option.colorStops));
        }

        /// <summary>
        /// Positions are fractions of the box, starting at the center (0.5, 0.5). The first entry
        /// sets x (Left is used directly, Right is mirrored) and the second sets y (Top direct,
        /// Bottom mirrored). For example, Bottom with offset 0.25 gives y = 0.75. A keyword that
        /// does not match its axis leaves the default.
        /// </summary>
        private static IPoint _getPositionFromRadialGradientOption(List<IGradientPositionOption> positions)
        {
            IPoint position = DrawingFactory.buildPoint(0.5, 0.5);
            if (positions == null)
            {
                return position;
            }
            if (positions.Count > 0)
            {
                GradientPositionKeyword keyword = positions.get(0).keyword;
                if (keyword == GradientPositionKeyword.Left)
                {
                    position.x = positions.get(0).offset;
                }
                else
                {
                    // Ex: right of  x=100% => position.x = 1-1
                    if (keyword == GradientPositionKeyword.Right)
                    {
                        position.x = 1 - positions.get(0).offset;
                    }
                }

                // Only the second entry is read for the vertical axis; any entries after it are
                // ignored.
                if (positions.Count > 1)
                {
                    keyword = positions.get(1).keyword;
                    if (keyword == GradientPositionKeyword.Top)
                    {
                        position.y = positions.get(1).offset;
                    }
                    else
                    {
                        if (keyword == GradientPositionKeyword.Bottom)
                        {
                            position.y = 1 - positions.get(1).offset;
                        }
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// sideX and sideY are the distances from the center to the nearest vertical and horizontal
        /// edges. Example at (0.2, 0.3): sideX 0.2, sideY 0.3, so ClosestSide gives 0.2,
        /// ClosestCorner √0.13 ≈ 0.361, FarthestSide max(0.8, 0.7) = 0.8, and FarthestCorner √1.13
        /// ≈ 1.063.
        /// </summary>
        private static double _getExtentFromRadialGradientOption(GradientExtentKeyword extentKeyword, IPoint position)
        {
            double sideX = Math.min(position.x, 1 - position.x);
            double sideY = Math.min(position.y, 1 - position.y);

            switch (extentKeyword)
            {
                case GradientExtentKeyword.ClosestSide:
                    return Math.min(sideX, sideY);
                case GradientExtentKeyword.ClosestCorner:
                    return Math.sqrt(sideX * sideX + sideY * sideY);
                case GradientExtentKeyword.FarthestSide:
                    return Math.max(1 - sideX, 1 - sideY);
                case GradientExtentKeyword.FarthestCorner:
                    return Math.sqrt((1 - sideX) * (1 - sideX) + (1 - sideY) * (1 - sideY));
            }
            // Any keyword not handled above falls back to a radius of half the box.
            return 0.5;
        }

        /// <summary>
        /// With no color option the pattern color is black. A null or empty pattern list is
        /// replaced by one default _PathWithStyleOption, so the loop always sees at least one item.
        /// </summary>
        private static IPatternColor _colorFromPatternOption(IPatternOption option)
        {
            IColor color = null;
            if (option.color == null)
            {
                color = new _CssColor("black");
            }
            else
            {
                color = _colorFromOption(option.color);
            }
            var paths = new List<IPathWithStyle>();
            var pattern = option.pattern;

            if (option.pattern == null || option.pattern.Count == 0)
            {
                pattern = new List<IPathWithStyleOption>() {
                    new _PathWithStyleOption()
                };
            }
            foreach (var item in pattern)
            {
                string itemContent = item.content;
                // An empty content string produces no path at all. A null content is replaced by
                // "#," followed by the comma-joined entries of the default list's "None" pattern.
                if (itemContent != "")
                {
                    if (itemContent == null)
                    {
                        itemContent = "#," + _ExcelNamedPatternList.defaultExcelPattern.pattern.get("None").join(",");
                    }
                    IStyle itemStyle = null;

                    // An item without a style gets a style whose fill is "none".
                    if (item.style == null)
                    {
                        itemStyle = _StyleUtility._buildFillStyle(fill: "none");
                    }
                    else
                    {
                        itemStyle = _createStyleFromOption(item.style);
                    }
                    // The underscore replacement and the split affect only this textValue check.
                    // When exactly two ;-separated parts exist and the first is textValue, the
                    // path holds only the second part. Otherwise the path keeps the content as it
                    // was before the replacement.
                    List<string> symbol = itemContent
                        .replace(new RegExp("_", ""), "")
                        .split(";");
                    if (symbol != null && symbol.Count == 2)
                    {
                        if (symbol.get(0) == "textValue")
                        {
                            paths.push(new _PathWithStyle(itemStyle, symbol.get(1)));
                            continue;
                        }
                    }
                    paths.push(new _PathWithStyle(itemStyle, itemContent));
                }

            }
            return new _PatternColor(color, paths);
        }

        /// <summary>
        /// The list is walked with a start anchor, and each entry with a known stop closes a
        /// segment from that anchor. A missing first stop counts as 0 and a missing last stop as 1.
        /// Entries in between get interpolated positions. Example stops [null, null, 0.6, null]
        /// give 0, 0.3, 0.6, 1. A null or empty list yields an empty result.
        /// </summary>
        private static List<IColorStop> _colorStopsFromColorStopOptions(List<IColorStopOption> colorStopOptions)
        {
            int count = colorStopOptions != null ? colorStopOptions.Count : 0;
            int startIndex = 0;
            double startStop = 0;
            int endIndex = 0;
            double endStop = 0;
            var colorStops = new List<IColorStop>();
            for (var i = 0; i < count; i++)
            {
                var option = colorStopOptions.get(i);
                if (option.stop == null)
                {
                    // A first entry without a stop anchors at position 0 and emits nothing yet. A
                    // single null entry is therefore emitted only after the loop, at position 1.
                    if (i == 0)
                    {
                        startIndex = i;
                        startStop = 0;
                    }

                    if (i == count - 1)
                    {
                        endIndex = i;
                        endStop = 1;

                        if (endIndex > startIndex)
                        {
                            colorStops.push(_colorStopsFromStops(colorStopOptions, startStop, startIndex, endStop, endIndex).toArray());

                            startIndex = endIndex;
                            startStop = endStop;
                        }
                    }
                }
                else
                {
                    // A first entry with a stop anchors at its own value, and since endIndex
                    // equals startIndex no segment is emitted for it.
                    if (i == 0)
                    {
                        startIndex = i;
                        startStop = (double)option.stop;
                    }

                    endIndex = i;
                    endStop = (double)option.stop;
                    // Each segment covers its start index up to, but not including, endIndex, and
                    // that end becomes the next start. This way no entry is emitted twice.
                    if (endIndex > startIndex)
                    {
                        colorStops.push(_colorStopsFromStops(colorStopOptions, startStop, startIndex, endStop, endIndex).toArray());

                        startIndex = endIndex;
                        startStop = endStop;
                    }
                }

            }

            // Segments never emit their end entry, so the last anchor is appended here with its
            // stop. When count is 0, endIndex is 0, the bound check fails, and nothing is added.
            if (0 <= endIndex)
            {
                if (endIndex < count)
                {
                    colorStops.push(new _ColorStop(colorStopOptions.get(endIndex).color, endStop));
                }
            }

            return colorStops;
        }

        /// <summary>
        /// Indices arrive as doubles and are interpolated evenly. For example, start 0.6 at index 2
        /// and end 1 at index 4 give a step of 0.2, producing index 2 at 0.6 and index 3 at 0.8. An
        /// empty or inverted index range throws instead of producing an empty list.
        /// </summary>
        private static List<IColorStop> _colorStopsFromStops(List<IColorStopOption> colorStopOptions, double startStop, double startIndex, double endStop, double endIndex)
        {
            if (startIndex >= endIndex)
            {
                throw new RuntimeError(ErrorCode.G2_Interpolate_Value_Out, new object[] { startStop, startIndex, endStop, endIndex });
            }
            var stops = (endStop - startStop) / (endIndex - startIndex);
            var colorStops = new List<IColorStop>();
            for (var index = startIndex; index < endIndex; index++)
            {
                var option = colorStopOptions.get(index);
                var stop = startStop + (index - startIndex) * stops;
                colorStops.push(new _ColorStop(option.color, stop));
            }
            return colorStops;
        }
    }
}
