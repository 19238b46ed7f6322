/*
 * Turns chart color settings, given either as strings or as JSON objects, into color option
 * objects: CSS colors, linear gradients, radial gradients and patterns. String input is tried in a
 * fixed order (CSS color, then linear gradient, then radial gradient), and the first non-null
 * result is returned. A gradient string is matched by a regular expression. Its argument text is
 * then split into an optional leading direction, extent or position part and a list of color
 * stops, and each stop goes through _toColorStopOptionFromString. Object input is dispatched on a
 * type property, or else on the presence of other properties. Unrecognised input yields null in
 * these methods; the only error raised here is the strict-mode OptionError for an unknown object
 * type.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Stateless holder of static conversion helpers shared by the string and object parsing paths.
    /// </summary>
    public class _ColorOptionConverterUtility
    {
        /// <summary>
        /// Returns null when the trimmed string is none of the three supported forms. A pattern can
        /// only come from the object path, since no string parser here builds one.
        /// </summary>
        public static Options.IColorOption _toColorOptionFromString(string value, IJsonDeserializerContext settings = null!)
        {
            // A missing context is replaced by a fresh default one, so the later reads of
            // settings._strictMode by the gradient builders never see a null context.
            if ((settings == null ? 0 : 1) == 0) {
                settings = new _JsonDeserializerContext(null);
            }
            value = StringExtension.trim(value);
            // The CSS check runs first, so any string that _ColorUtility accepts as a color is
            // never tried as a gradient.
            Options.ICssColorOption? cssColorOption = _ColorOptionConverterUtility._toCssColorOptionFromString(value, settings);
            if (cssColorOption != null) {
                return cssColorOption;
            }
            Options.ILinearGradientOption? linearGradientOption = _ColorOptionConverterUtility._toLinearGradientOptionFromString(value, settings);
            if (linearGradientOption != null) {
                return linearGradientOption;
            }
            Options.IRadialGradientOption? radialGradientOption = _ColorOptionConverterUtility._toRadialGradientOptionFromString(value, settings);
            if (radialGradientOption != null) {
                return radialGradientOption;
            }
            return null!;
        }

        /// <summary>
        /// Dispatch on the first property constant takes priority. The other two properties are
        /// consulted only when it is absent, so an object carrying both a type and the second
        /// property is judged by its type alone.
        /// </summary>
        public static Options.IColorOption _toColorOptionFromObject(JsonElement value, IJsonDeserializerContext settings)
        {
            if (_JsonElementExtension._hasProperty(value, __.__0)) {
                JsonElement colorType = _JsonElementExtension._getProperty(value, __.__0);
                // An explicit null or undefined type means "no color" and returns null, without
                // the strict-mode error used for unknown values.
                if (_JsonElementExtension._isNullOrUndefined(colorType)) {
                    return null!;
                }
                // The type value may fail to map to ColorOptionType, or it may map to a member
                // with no branch below; either way control falls through to the strict-mode check.
                int? enumValue = _EnumExtension._toEnumValueOrNull(colorType, typeof(Options.ColorOptionType));
                if (enumValue != null) {
                    Options.ColorOptionType colorOptionType = _EnumExtension._enumValueToEnum<Options.ColorOptionType>(enumValue.Value, typeof(Options.ColorOptionType));
                    if (colorOptionType == Options.ColorOptionType.linearGradient)
                        return new Options._LinearGradientOption(null, settings._strictMode)._fillObject(value, settings);
                    if (colorOptionType == Options.ColorOptionType.radialGradient)
                        return new Options._RadialGradientOption(null, settings._strictMode)._fillObject(value, settings);
                    if (colorOptionType == Options.ColorOptionType.pattern)
                        return new Options._PatternOption(null, settings._strictMode)._fillObject(value, settings);
                    if (colorOptionType == Options.ColorOptionType.cssColor)
                        return new Options._CssColorOption(null, settings._strictMode, null!)._fillObject(value, settings);
                }
                // Only an explicit true strict mode throws. Null or false strict mode quietly
                // returns null for an unknown type. The offending type element is passed as the
                // error argument.
                if (settings._strictMode != null) {
                    if (settings._strictMode.GetValueOrDefault()) {
                        object[] values = new object[1];
                        values[0] = colorType;
                        throw new OptionError(ErrorCode.invalidColorOptionObject, values);
                    }
                }
                return null!;
            }
            // With no type property, presence of the second constant property alone is enough to
            // build a pattern, and the third alone builds a CSS color.
            if (_JsonElementExtension._hasProperty(value, __.__1)) {
                return new Options._PatternOption(null, settings._strictMode)._fillObject(value, settings);
            }
            if (_JsonElementExtension._hasProperty(value, __.__2)) {
                return new Options._CssColorOption(null, settings._strictMode, null!)._fillObject(value, settings);
            }
            return null!;
        }

        /// <summary>
        /// Splits at the last occurrence of the separator, so separators inside the color text (for
        /// example inside a functional color) stay with the color. An unparseable color or stop
        /// makes the whole stop null, and callers then drop it.
        /// </summary>
        public static Options.IColorStopOption? _toColorStopOptionFromString(string value, IJsonDeserializerContext settings)
        {
            value = StringExtension.trim(value);
            double commaIndex = StringExtension.lastIndexOf(value, __.__3);
            // Without a separator, the entire text must be a color, and the stop is left null for
            // the gradient to position.
            if (commaIndex == -1) {
                string? stringColor = _ColorUtility._toStringColor(value, null);
                if (stringColor == null) {
                    return null;
                }
                return new Options._ColorStopOption(null, settings._strictMode)
                {
                    color = stringColor,
                    stop = null,
                };
            }
            string? color = _ColorUtility._toStringColor(StringExtension.trim(StringExtension.slice(value, 0, commaIndex)), null);
            if (color == null) {
                return null;
            }
            // Everything after the separator is the stop text; it is not trimmed here, so
            // parseFloat's tolerance of leading whitespace is relied on.
            string stopString = StringExtension.slice(value, commaIndex + 1);
            if (stopString == __.__5) {
                return new Options._ColorStopOption(null, settings._strictMode)
                {
                    color = color,
                    stop = null,
                };
            }
            // A stop ending in the marker character is scaled to a fraction. For example, "40"
            // followed by the marker parses to 40 and is stored as 0.4, while a bare "0.4" is
            // stored unchanged.
            if (StringExtension.charAt(stopString, stopString.Length - 1) == __.__5) {
                double stop100 = Functions.parseFloat(StringExtension.slice(stopString, 0, (double)(stopString.Length - 1)));
                if (Functions.isNaN(stop100))
                {
                    return null;
                }
                return new Options._ColorStopOption(null, settings._strictMode)
                {
                    color = color,
                    stop = stop100 / 100,
                };
            }
            double stop = Functions.parseFloat(stopString);
            if (Functions.isNaN(stop))
            {
                return null;
            }
            return new Options._ColorStopOption(null, settings._strictMode)
            {
                color = color,
                stop = stop,
            };
        }

        /// <summary>
        /// Null input yields null before any trimming, and so does text that is not a recognised
        /// color. Only then is a CSS option built, from the normalised color string.
        /// </summary>
        private static Options.ICssColorOption? _toCssColorOptionFromString(string value, IJsonDeserializerContext settings)
        {
            if ((value == null ? 0 : 1) == 0) {
                return null;
            }
            string? stringColor = _ColorOptionConverterUtility._toStringColorFromString(value);
            if ((stringColor == null ? 0 : 1) == 0) {
                return null;
            }
            return Options._ColorOptionFactory._buildCssColorOptionFromCss(stringColor);
        }

        /// <summary>
        /// Trims the input and returns the special constant unchanged, without asking
        /// _ColorUtility. Every other value is whatever _ColorUtility returns, including null for
        /// an unrecognised color.
        /// </summary>
        public static string? _toStringColorFromString(string value)
        {
            value = StringExtension.trim(value);
            if (value == __.__6) {
                return __.__6;
            }
            return _ColorUtility._toStringColor(value, null);
        }

        private static Options.ILinearGradientOption? _toLinearGradientOptionFromString(string value, IJsonDeserializerContext settings)
        {
            // Group 1 of the match must equal the expected function name; group 2 holds the
            // argument text handed to the argument parser. A missing match or a different name
            // yields null, so the radial parser can try next.
            RegExpArray? matches = StringExtension.match(value, new RegExp(__.__7, ""));
            if ((matches == null ? 0 : 1) == 0) {
                return null;
            }
            if (ArrayExtension.get(matches, 1) != __.__8) {
                return null;
            }
            return _ColorOptionConverterUtility._toLinearGradientOptionFromArguments(ArrayExtension.get(matches, 2)!, settings);
        }

        private static Options.IRadialGradientOption? _toRadialGradientOptionFromString(string value, IJsonDeserializerContext settings)
        {
            // Same shape as the linear case: group 1 names the function and group 2 carries the
            // arguments.
            RegExpArray? matches = StringExtension.match(value, new RegExp(__.__9, ""));
            if ((matches == null ? 0 : 1) == 0) {
                return null;
            }
            if (ArrayExtension.get(matches, 1) != __.__10) {
                return null;
            }
            return _ColorOptionConverterUtility._toRadialGradientOptionFromArguments(ArrayExtension.get(matches, 2)!, settings);
        }

        private static Options.IRadialGradientOption? _toRadialGradientOptionFromArguments(string value, IJsonDeserializerContext settings)
        {
            JsonElement? undefined = null;
            Options.IRadialGradientOption radialGradientOption = new Options._RadialGradientOption(undefined, settings._strictMode);
            string middle = __.__12;
            string end = __.__11;
            // The end pattern is built from two constant fragments. In its match, group 2 is read
            // as the extent keyword and group 4 as the position text.
            RegExpArray? endMatches = StringExtension.match(value, new RegExp(middle + end, ""));
            List<string> stops = StringExtension.split(value, new RegExp(__.__13, ""));
            if (endMatches != null)
            {
                // When the arguments start with an extent or a position, the first split piece
                // describes the shape rather than a color, so it is removed before the stops are
                // parsed.
                if (ArrayExtension.get(endMatches, 2) != null || ArrayExtension.get(endMatches, 4) != null)
                {
                    ArrayExtension.shift(stops);
                }
            }
            List<Options.IColorStopOption> colorStops = new List<Options.IColorStopOption>();
            // Each remaining piece becomes a color stop. Pieces that fail to parse are skipped, so
            // the stop list can be shorter than the split, or even empty.
            for (int i = 0; i < stops.Count; i++)
            {
                Options.IColorStopOption? colorStopOption = _toColorStopOptionFromString(ArrayExtension.get(stops, i)!, settings);
                if (colorStopOption != null) {
                    ArrayExtension.push(colorStops, new Options.IColorStopOption[1] { colorStopOption });
                }
            }
            radialGradientOption.colorStops = colorStops;
            if (endMatches != null) {
                // Group 2 is compared against four keyword constants. Text matching none of them
                // leaves extentKeyword at the value the constructor gave it.
                if (ArrayExtension.get(endMatches, 2) != null) {
                    if (ArrayExtension.get(endMatches, 2) == __.__14) {
                        radialGradientOption.extentKeyword = Options.GradientExtentKeyword.closestSide;
                    } else if (ArrayExtension.get(endMatches, 2) == __.__15) {
                        radialGradientOption.extentKeyword = Options.GradientExtentKeyword.closestCorner;
                    } else if (ArrayExtension.get(endMatches, 2) == __.__16) {
                        radialGradientOption.extentKeyword = Options.GradientExtentKeyword.farthestSide;
                    } else if (ArrayExtension.get(endMatches, 2) == __.__17) {
                        radialGradientOption.extentKeyword = Options.GradientExtentKeyword.farthestCorner;
                    }
                }
            }
            if (endMatches != null && ArrayExtension.get(endMatches, 4) != null)
            {
                radialGradientOption.position = _ColorOptionConverterUtility._toGradientPositionsFromString(StringExtension.trim(ArrayExtension.get(endMatches, 4)!), settings);
            }
            return radialGradientOption;
        }

        /// <summary>
        /// Always returns two entries: the first carries the horizontal anchor (left/right) and the
        /// second the vertical anchor (top/bottom). Both start at offset 0.5, so tokens that are
        /// missing or unparseable keep a centered position.
        /// </summary>
        private static List<Options.IGradientPositionOption> _toGradientPositionsFromString(string value, IJsonDeserializerContext settings)
        {
            JsonElement? undefined = null;
            Options.IGradientPositionOption position1 = new Options._GradientPositionOption(undefined, settings._strictMode);
            position1.keyword = Options.GradientPositionKeyword.left;
            position1.offset = 0.5;
            Options.IGradientPositionOption position2 = new Options._GradientPositionOption(undefined, settings._strictMode);
            position2.keyword = Options.GradientPositionKeyword.top;
            position2.offset = 0.5;
            // Tokens are processed left to right, and each one can overwrite what earlier tokens
            // set.
            List<string> positions = StringExtension.split(value, new RegExp(__.__33, ""));
            int len = positions.Count;
            double offset = default;
            for (int i = 0; i < len; i++)
            {
                string position = ArrayExtension.get(positions, i)!;
                // A token whose marker search lands on its last character is an offset. The marker
                // is stripped and the number divided by 100; a NaN result changes nothing.
                if (StringExtension.search(position, __.__39) == position.Length - 1)
                {
                    position = StringExtension.slice(position, 0, (double)(position.Length - 1));
                    offset = Functions.parseFloat(position) / 100;
                    if (!Functions.isNaN(offset))
                    {
                        // A lone offset, or an offset in first place, always goes to the
                        // horizontal entry. Because of this check order, the first token of a
                        // four-token list also lands here.
                        if (len == 1 || i == 0)
                        {
                            position1.keyword = Options.GradientPositionKeyword.left;
                            position1.offset = offset;
                        }
                        else if (len == 2 && i == 1)
                        {
                            // In a two-token list, an offset that follows a vertical keyword token
                            // is given to the horizontal entry, and any other second offset goes
                            // to the vertical entry.
                            if (ArrayExtension.get(positions, i - 1) == __.__34 || ArrayExtension.get(positions, i - 1) == __.__35)
                            {
                                position1.offset = offset;
                            }
                            else
                            {
                                position2.offset = offset;
                            }
                        }
                        else if (len == 4)
                        {
                            // In a four-token list, each offset is attached to whichever entry its
                            // preceding keyword token set.
                            if (ArrayExtension.get(positions, i - 1) == __.__36 || ArrayExtension.get(positions, i - 1) == __.__37)
                            {
                                position1.offset = offset;
                            }
                            if (ArrayExtension.get(positions, i - 1) == __.__34 || ArrayExtension.get(positions, i - 1) == __.__35)
                            {
                                position2.offset = offset;
                            }
                        }
                    }
                }
                // A keyword token sets its entry's anchor and resets the offset to 0. A later
                // offset token then replaces that 0, which is why the offset branches look at the
                // preceding token.
                if (position == __.__34)
                {
                    position2.keyword = Options.GradientPositionKeyword.top;
                    position2.offset = 0;
                }
                else if (position == __.__35)
                {
                    position2.keyword = Options.GradientPositionKeyword.bottom;
                    position2.offset = 0;
                }
                else if (position == __.__36)
                {
                    position1.keyword = Options.GradientPositionKeyword.left;
                    position1.offset = 0;
                }
                else if (position == __.__37)
                {
                    position1.keyword = Options.GradientPositionKeyword.right;
                    position1.offset = 0;
                }
            }
            return new List<Options.IGradientPositionOption>(){ position1, position2 };
        }

        /// <summary>
        /// The first argument may be a side/corner keyword phrase or an angle. In either case it is
        /// removed from the stop list, and angle keeps the constructor default when neither form is
        /// present.
        /// </summary>
        private static Options.ILinearGradientOption? _toLinearGradientOptionFromArguments(string value, IJsonDeserializerContext settings)
        {
            JsonElement? undefined = null;
            Options.ILinearGradientOption linearGradientOption = new Options._LinearGradientOption(undefined, settings._strictMode);
            List<string> args = StringExtension.split(value, new RegExp(__.__58, ""));
            List<string> stops = args;
            // A first argument with the leading prefix is lowercased, split into words and
            // rejoined with each word's first letter capitalised; for example the words "ab" and
            // "cd" become "AbCd". The rewritten text is what the two tests below and the enum
            // lookup then see.
            if (StringExtension.slice(ArrayExtension.get(args, 0)!, 0, (double)(__.__59.Length)) == __.__59)
            {
                List<string> words = StringExtension.split(StringExtension.toLowerCase(ArrayExtension.get(args, 0)!), __.__63);
                string anchorOrAngle = "";
                for (int j = 0; j < words.Count; j++)
                {
                    anchorOrAngle = anchorOrAngle + StringExtension.toUpperCase(StringExtension.substring(ArrayExtension.get(words, j)!, 0, 1)) + StringExtension.substring(ArrayExtension.get(words, j)!, 1);
                }
                ArrayExtension.@set(args, 0, anchorOrAngle);
            }
            if (StringExtension.slice(ArrayExtension.get(args, 0)!, 0, (double)(__.__60.Length)) == __.__60)
            {
                // A phrase that does not name a GradientSideOrCorner member still counts as a
                // direction: it sets the angle to 0 and is removed from the stops.
                int? sideOrCorner = _EnumExtension._toEnumValueOrNull(ArrayExtension.get(args, 0)!, typeof(Options.GradientSideOrCorner));
                if (sideOrCorner == null)
                {
                    linearGradientOption.angle = 0;
                }
                else
                {
                    linearGradientOption.angle = Options._JsonNumberLinearGradientAngleConverter._toAngleFromGradientSideOrCorner(_EnumExtension._enumValueToEnum<Options.GradientSideOrCorner>(sideOrCorner.Value, typeof(Options.GradientSideOrCorner)));
                }
                stops = ArrayExtension.slice(args, 1);
            }
            // The search result must be exactly three characters from the end, so the pattern has
            // to sit at the end of the argument. The last three characters are cut off and the
            // rest is parsed as the angle.
            if (StringExtension.search(ArrayExtension.get(args, 0)!, __.__61) == ArrayExtension.get(args, 0)!.Length - 3)
            {
                double angle = Functions.parseFloat(StringExtension.slice(ArrayExtension.get(args, 0)!, 0, (double)(ArrayExtension.get(args, 0)!.Length - 3)));
                // A NaN angle keeps the earlier value, but the argument is still dropped from the
                // stops.
                if (!Functions.isNaN(angle))
                {
                    linearGradientOption.angle = angle;
                }
                stops = ArrayExtension.slice(args, 1);
            }
            List<Options.IColorStopOption> colorStops = new List<Options.IColorStopOption>();
            // Stops that fail to parse are left out, so a gradient string with no valid colors
            // still yields an option with an empty stop list.
            for (int i = 0; i < stops.Count; i++)
            {
                Options.IColorStopOption? colorStopOption = _ColorOptionConverterUtility._toColorStopOptionFromString(ArrayExtension.get(stops, i)!, settings);
                if (colorStopOption != null) {
                    ArrayExtension.push(colorStops, new Options.IColorStopOption[1] { colorStopOption });
                }
            }
            linearGradientOption.colorStops = colorStops;
            return linearGradientOption;
        }

        /// <summary>
        /// Instances carry no state; all behaviour is in the static members.
        /// </summary>
        public _ColorOptionConverterUtility()
        {
        }
    }
}
