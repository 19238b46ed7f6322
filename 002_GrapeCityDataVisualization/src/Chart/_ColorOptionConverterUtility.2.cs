/*
 * Turns color settings written as CSS-like strings or JSON objects into color option objects:
 * plain CSS colors and linear and radial gradients, plus patterns from JSON. The string path trims
 * the input and tries a CSS color, then a linear gradient, then a radial gradient, and returns the
 * first non-null result. The gradient parsers strip the function name with an anchored regex and
 * split the argument list into pieces. They read a leading angle or shape/size prefix and pass the
 * remaining pieces to the color-stop parser. The object path picks a concrete option class from
 * the "type" property, or else from the presence of "fr" or "color", and hands it to the JSON
 * deserializer with the context's strict-mode flag. Every method is static and no state is kept
 * between calls.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using TsFunctions = GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart {
    public class _ColorOptionConverterUtility {
        /// <summary>
        /// Callers may omit the context: a null context is replaced with a new one built from a
        /// null argument. The helpers below read settings._strictMode and so need a non-null
        /// context.
        /// </summary>
        public static IColorOption _toColorOptionFromString(string value, IJsonDeserializerContext settings = null) {
            if (settings == null) {
                settings = new _JsonDeserializerContext(null);
            }

            // Input is trimmed once here. The gradient regexes are anchored and case-sensitive, so
            // a gradient must begin exactly with "linear-gradient(" or "radial-gradient(" and end
            // with ")".
            value = value.trim();

            var cssColorOption = _toCssColorOptionFromString(value, settings);
            if (cssColorOption != null) {
                return cssColorOption;
            }

            var linearGradientOption = _toLinearGradientOptionFromString(value, settings);
            if (linearGradientOption != null) {
                return linearGradientOption;
            }

            var radialGradientOption = _toRadialGradientOptionFromString(value, settings);
            if (radialGradientOption != null) {
                return radialGradientOption;
            }

            // No form matched. This path reports failure only through null and never throws,
            // whatever the strict-mode setting.
            return null;
        }

        /// <summary>
        /// The settings argument is dereferenced without a null check, so it must be non-null. When
        /// "type" is present it decides the class alone, and the "fr" and "color" checks below are
        /// not reached.
        /// </summary>
        public static IColorOption _toColorOptionFromObject(JsonElement value, IJsonDeserializerContext settings) {
            if (_JsonElementExtension._hasProperty(value, "type")) {
                var valueType = _JsonElementExtension._getProperty(value, "type");
                // An explicit JSON null for "type" yields null rather than an error.
                if (_JsonElementExtension._isNull(valueType)) {
                    return null;
                }
                // An unrecognized type name gives a null enum value, which falls to the default
                // branch of the switch.
                var type = _EnumExtension._toEnumValueOrNull(valueType, typeof(ColorOptionType));
                ColorOptionType? typeEnum = type != null ? (ColorOptionType?)_EnumExtension._enumValueToEnum<ColorOptionType>(type.Value, typeof(ColorOptionType)) : null;
                switch (typeEnum) {
                    case ColorOptionType.Linear:
                        return _JsonDeserializer._deserializeObject<_LinearGradientOption>(new _LinearGradientOption(null, settings._strictMode), value, settings);
                    case ColorOptionType.Radial:
                        return _JsonDeserializer._deserializeObject<_RadialGradientOption>(new _RadialGradientOption(null, settings._strictMode), value, settings);
                    case ColorOptionType.Pattern:
                        return _JsonDeserializer._deserializeObject<_PatternOption>(new _PatternOption(null, settings._strictMode), value, settings);
                    case ColorOptionType.CssColor:
                        return _JsonDeserializer._deserializeObject<_CssColorOption>(new _CssColorOption(null, settings._strictMode, null), value, settings);
                    default:
                        // In strict mode an unknown type throws OptionError carrying the raw type
                        // element. Otherwise the object is ignored and null is returned, with no
                        // fallback to the "fr" or "color" checks.
                        if (settings._strictMode != null && settings._strictMode == true) {
                            throw new OptionError(ErrorCode.invalidColorOptionObject, valueType);
                        }
                        return null;
                }
            }

            // "fr" is checked before "color", so an object without "type" that carries both keys
            // becomes a pattern.
            if (_JsonElementExtension._hasProperty(value, "fr")) {
                return _JsonDeserializer._deserializeObject<_PatternOption>(new _PatternOption(null, settings._strictMode), value, settings);
            }

            if (_JsonElementExtension._hasProperty(value, "color")) {
                return _JsonDeserializer._deserializeObject<_CssColorOption>(new _CssColorOption(null, settings._strictMode, null), value, settings);
            }

            return null;
        }

        /// <summary>
        /// Accepts "color", "color,N%" or "color,N". The stop is stored as a fraction, or left null
        /// when none is given. A null result tells callers to drop the piece.
        /// </summary>
        public static IColorStopOption _toColorStopOptionFromString(string value, IJsonDeserializerContext settings) {
            value = value.trim();

            // The last comma is the separator, so commas earlier in the text stay with the color.
            // For example, "rgb(0,0,255),50%" gives color "rgb(0,0,255)" and stop text "50%".
            var commaIndex = value.lastIndexOf(",");
            if (commaIndex == -1) {
                // With no comma, the whole text must parse as a color or the stop is rejected.
                string color = _ColorUtility._toStringColor(value, null);
                if (color == null) {
                    return null;
                }
                return new _ColorStopOption(null, settings._strictMode) {
                    color = color,
                    stop = null
                };
            }
            string colorString = _ColorUtility._toStringColor(value.slice(0, commaIndex).trim(), null);
            if (colorString == null) {
                return null;
            }

            // The stop text after the comma is not trimmed before the checks below.
            string stopString = value.slice(commaIndex + 1);
            // A bare "%" counts as no stop, and the color is kept with a null stop.
            if (stopString == "%") {
                return new _ColorStopOption(null, settings._strictMode) {
                    color = colorString,
                    stop = null
                };
            }
            // A percentage is divided by 100, so "red,25%" gives stop 0.25. Unparseable digits
            // reject the whole stop.
            if (stopString.charAt(stopString.Length - 1) == "%") {
                double stopPercent = TsFunctions.parseFloat(stopString.slice(0, stopString.Length - 1));
                if (TsFunctions.isNaN(stopPercent)) {
                    return null;
                }
                return new _ColorStopOption(null, settings._strictMode) {
                    color = colorString,
                    stop = stopPercent / 100
                };
            } else {
                // A bare number is used as the fraction directly, so "red,0.25" gives 0.25. A NaN
                // result rejects the stop.
                double stopNumber = TsFunctions.parseFloat(stopString);
                if (TsFunctions.isNaN(stopNumber)) {
                    return null;
                }
                return new _ColorStopOption(null, settings._strictMode) {
                    color = colorString,
                    stop = stopNumber
                };
            }
        }

        /// <summary>
        /// Null input yields null. The settings argument is not consulted here. The factory builds
        /// the option from the normalized color string.
        /// </summary>
        private static ICssColorOption _toCssColorOptionFromString(string value, IJsonDeserializerContext settings) {
            if (value == null) {
                return null;
            }
            string cssColorString = _toStringColorFromString(value);
            if (cssColorString == null) {
                return null;
            }
            return _ColorOptionFactory._buildCssColorOptionFromCss(cssColorString);
        }

        /// <summary>
        /// "transparent" is returned unchanged without calling _ColorUtility. The comparison is
        /// exact and case-sensitive after trimming.
        /// </summary>
        public static string _toStringColorFromString(string value) {
            value = value.trim();
            if (value == "transparent") {
                return "transparent";
            }
            return _ColorUtility._toStringColor(value, null);
        }

        private static ILinearGradientOption _toLinearGradientOptionFromString(string value, IJsonDeserializerContext settings) {
            // The greedy (.*) runs to the last ")". For example, "linear-gradient(45deg, red,
            // rgb(0,0,255))" yields the content "45deg, red, rgb(0,0,255)".
            var regExpMatchArray = value.match(new RegExp("^(linear-gradient)\\((.*)\\)$", ""));
            if (regExpMatchArray == null) {
                return null;
            }
            var side_or_corner_1 = regExpMatchArray.@get(1);
            if (side_or_corner_1 != "linear-gradient") {
                return null;
            }

            var content = regExpMatchArray.@get(2);
            return _toLinearGradientOptionFromContent(content, settings);
        }

        private static IRadialGradientOption _toRadialGradientOptionFromString(string value, IJsonDeserializerContext settings) {
            // Same anchored, greedy extraction as the linear case, for the radial-gradient form.
            var regExpMatchArray = value.match(new RegExp("^(radial-gradient)\\((.*)\\)$", ""));
            if (regExpMatchArray == null) {
                return null;
            }
            var position_1 = regExpMatchArray.@get(1);
            if (position_1 != "radial-gradient") {
                return null;
            }

            var content = regExpMatchArray.@get(2);
            return _toRadialGradientOptionFromContent(content, settings);
        }

        private static IRadialGradientOption _toRadialGradientOptionFromContent(string value, IJsonDeserializerContext settings) {
            // The content is split into comma-separated pieces. The first piece may be a
            // shape/size/position prefix and not a color stop.
            var colorStopStrings = value.split(new RegExp(",(?=((?![)]+)[(]|$))", ""));

            string sizePattern = "^(?<circle_or_ellipse_1>\\s*circle|ellipse)\\s*((?<extent_keyword>closest-side|farthest-side|closest-corner|farthest-corner)|((?<position>[0-9]+(([.][0-9]+)?|[.])?)(?<position_unit>px|pt|em)|[0-9]+[.]))\\s+at\\s+";
            string positionKeywordAsteriskPattern = "((((?<position_keyword>center|left|right|top|bottom)[%]?)|((?<position_keyword_2>left|right)[%]?\\s+(?<position_keyword_1>center|top|bottom)?[%]?)|((?<position_keyword_3>top|bottom)[%]?\\s+(?<position_keyword_4>center|left|right)[%]?)|((?<position_percent_1>[0-9]+)[%]\\s+(?<position_percent_2>[0-9]+)[%])|((?<position_percent>[0-9]+)[%]))\\s*)*$";

            // The size pattern and the position pattern are joined into one regex anchored at the
            // start and end of the whole content.
            var sizeMatchArray = value.match(new RegExp(sizePattern + positionKeywordAsteriskPattern, ""));

            IRadialGradientOption option = new _RadialGradientOption(null, settings._strictMode);

            // The first piece is removed only when group 2 or group 4 captured something.
            // Otherwise every piece is tried as a color stop.
            if (sizeMatchArray != null && (sizeMatchArray.@get(2) != null || sizeMatchArray.@get(4) != null)) {
                colorStopStrings.shift();
            }

            var colorStops = new List<IColorStopOption>();
            // Pieces that fail to parse are skipped and do not fail the gradient, so colorStops
            // may end up empty.
            for (int i = 0; i < colorStopStrings.Count; i++) {
                var colorStop = _toColorStopOptionFromString(colorStopStrings.@get(i), settings);
                if (colorStop != null) {
                    colorStops.push(colorStop);
                }
            }

            option.colorStops = colorStops;

            // Only these four exact keyword strings set extentKeyword. Any other group 2 text
            // leaves it as constructed.
            if (sizeMatchArray != null && sizeMatchArray.@get(2) != null) {
                if (sizeMatchArray.@get(2) == "closest-side") {
                    option.extentKeyword = GradientExtentKeyword.ClosestSide;
                } else if (sizeMatchArray.@get(2) == "farthest-side") {
                    option.extentKeyword = GradientExtentKeyword.FarthestSide;
                } else if (sizeMatchArray.@get(2) == "closest-corner") {
                    option.extentKeyword = GradientExtentKeyword.ClosestCorner;
                } else if (sizeMatchArray.@get(2) == "farthest-corner") {
                    option.extentKeyword = GradientExtentKeyword.FarthestCorner;
                }
            }

            // The group 4 text, trimmed, is converted into the two position entries.
            if (sizeMatchArray != null && sizeMatchArray.@get(4) != null) {
                option.position = _toGradientPositions(sizeMatchArray.@get(4).trim(), settings);
            }

            return option;
        }

        /// <summary>
        /// Always returns exactly two entries, position1 then position2. Both start with keyword
        /// Left and offset 0.5, and tokens that name no keyword leave those defaults.
        /// </summary>
        private static List<IGradientPositionOption> _toGradientPositions(string value, IJsonDeserializerContext settings) {
            var splits = value.split(new RegExp("(\\s*(center|left|right|top|bottom)\\s*)*", ""));
            int count = splits.Count;

            IGradientPositionOption position1 = new _GradientPositionOption(null, settings._strictMode);
            IGradientPositionOption position2 = new _GradientPositionOption(null, settings._strictMode);
            position1.offset = 0.5;
            position2.offset = 0.5;
            position1.keyword = GradientPositionKeyword.Left;
            position2.keyword = GradientPositionKeyword.Left;

            for (int i = 0; i < count; i++) {
                string curString = splits.@get(i);
                if (curString.search("\\.?\\d%$") == curString.Length - 1) {
                    curString = curString.slice(0, curString.Length - 1);

                    double position3 = TsFunctions.ToNumber(curString) / 100;

                    if (!TsFunctions.isNaN(position3)) {
                        if (count == 1 || i == 0) {
                            position1.keyword = GradientPositionKeyword.Left;
                            position1.offset = position3;
                        } else if (count == 2 && i == 1) {
                            if (splits.@get(i - 1) == "left" || splits.@get(i - 1) == "top") {
                                position1.offset = position3;
                            } else {
                                position2.offset = position3;
                            }
                        } else if (count == 4) {
                            if (splits.@get(i - 1) == "right" || splits.@get(i - 1) == "bottom") {
                                position1.offset = position3;
                            }

                            if (splits.@get(i - 1) == "left" || splits.@get(i - 1) == "top") {
                                position2.offset = position3;
                            }
                        }
                    }
                }

                // "left" and "top" set position2's keyword, and "right" and "bottom" set
                // position1's keyword, each with offset 0. Later tokens overwrite earlier ones.
                // For example, tokens "right" and "top" leave position1 as Right/0 and position2
                // as Top/0.
                if (curString == "left") {
                    position2.keyword = GradientPositionKeyword.Left;
                    position2.offset = 0;
                } else if (curString == "top") {
                    position2.keyword = GradientPositionKeyword.Top;
                    position2.offset = 0;
                } else if (curString == "right") {
                    position1.keyword = GradientPositionKeyword.Right;
                    position1.offset = 0;
                } else if (curString == "bottom") {
                    position1.keyword = GradientPositionKeyword.Bottom;
                    position1.offset = 0;
                }
            }

            return new List<IGradientPositionOption>() { position1, position2 };
        }

        /// <summary>
        /// Unlike the radial path, this one tolerates a null settings object when reading the
        /// strict-mode flag.
        /// </summary>
        private static ILinearGradientOption _toLinearGradientOptionFromContent(string value, IJsonDeserializerContext settings) {
            var splits = value.split(new RegExp(",(?=((?![)]+)[(]|$))", ""));
            var colorStopStrings = splits;

            ILinearGradientOption option = new _LinearGradientOption(null, settings?._strictMode);

            if (splits.@get(0).slice(0, 24) == "linear-gradient(to bottom") {
                var side_or_corner_split = splits.@get(0).toLowerCase().split("\\s+");
                string upperCamelString = "";
                for (int i = 0; i < side_or_corner_split.Count; i++) {
                    upperCamelString += side_or_corner_split.@get(i).substring(0, 1).toUpperCase() + side_or_corner_split.@get(i).substring(1);
                }

                splits.@set(0, upperCamelString);
            }

            if (splits.@get(0).slice(0, 24) == "LINEAR-GRADIENT(TO BOTTOM") {
                var sideOrCornerNumber = _EnumExtension._toEnumValueOrNull(splits.@get(0), typeof(GradientSideOrCorner));

                if (sideOrCornerNumber == null) {
                    option.angle = 0;
                } else {
                    option.angle = _JsonNumberLinearGradientAngleConverter._toAngleFromGradientSideOrCorner(_EnumExtension._enumValueToEnum<GradientSideOrCorner>(sideOrCornerNumber.Value, typeof(GradientSideOrCorner)));
                }

                colorStopStrings = splits.slice(1);
            }

            // A first piece ending in "deg" is read as the angle, so "45deg" gives angle 45. The
            // piece is dropped from the color stops even when its number is NaN, and in that case
            // the angle stays unset.
            if (splits.@get(0).search("deg$") == splits.@get(0).Length - 3) {
                double angleNumber = TsFunctions.ToNumber(splits.@get(0).slice(0, splits.@get(0).Length - 3));
                if (!TsFunctions.isNaN(angleNumber)) {
                    option.angle = angleNumber;
                }

                colorStopStrings = splits.slice(1);
            }

            // The remaining pieces are parsed as color stops the same way as in the radial path,
            // and invalid ones are silently dropped.
            var colorStops = new List<IColorStopOption>();

            for (int i = 0; i < colorStopStrings.Count; i++) {
                var colorStop = _toColorStopOptionFromString(colorStopStrings.@get(i), settings);
                if (colorStop != null) {
                    colorStops.push(colorStop);
                }
            }

            option.colorStops = colorStops;

            return option;
        }
    }
}
