/*
 * Turns JSON chart option values into typed option objects for colors, color stops, animation,
 * axis units, bins and border radii. Each converter checks the kind of JSON element (string,
 * number, boolean, array or object) and picks a parse path from it. Strings and numbers go through
 * shorthand parsers in helper utilities, while objects are filled into a freshly built option by
 * _OptionConverterHelper._fromJson. Input that cannot be used is passed to _processError with an
 * error code and usually yields null, or an empty list for the color stop array. The color stop
 * array converter builds a _ColorStopOptionConverter with its own strict flag and runs it on each
 * element.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
 using GrapeCity.DataVisualization.Chart;
 using GrapeCity.DataVisualization.TypeScript;
 using static GrapeCity.DataVisualization.Options._JsonElementHelper;
 using static GrapeCity.DataVisualization.Chart._NativeExtension;
namespace GrapeCity.DataVisualization.Options {
#pragma warning disable CS1591


/// <summary>
/// Accepts either a color string or an object that describes a color or gradient, and returns null
/// rather than an option whose essential data is absent.
/// </summary>
public class _ColorOptionConverter : _BaseOptionConverter<IColorOption> {

    public _ColorOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IColorOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        // A default-valued element means no color was given, so null is returned without reporting
        // an error.
        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsString(json)) {
            var _json = _getString(json, "");
            IColorOption colorOption = _ColorOptionConverterUtility._toColorOptionFromString(_json, context);
            // A parsed string color has the source element attached through _setOption before it
            // is returned; a string the utility cannot read is reported and yields null.
            if (colorOption != null) {
                ((_Option)colorOption)._setOption(json);
                return colorOption;
            } else {
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                return null;
            }
        } else if (jsonIsObject(json)) {
            // An element that passes jsonIsObject can still be null according to jsonIsNull, and
            // that case is treated as no color.
            if (jsonIsNull(json)) {
                return null;
            }

            // When the object carries chart_value_local_variable and that property holds a default
            // value, the whole color is treated as unset and null is returned before any
            // conversion.
            if (jsonHasProperty(json, "chart_value_local_variable")) {
                var valueOption = jsonGetProperty(json, "chart_value_local_variable");
                if (jsonIsDefaultValue(valueOption)) {
                    return null;
                }
            }

            IColorOption colorOption = _ColorOptionConverterUtility._toColorOptionFromObject(json, context);
            if (colorOption != null) {
                // Each known color type must carry its payload: a CSS color needs a non-null
                // color, and either gradient needs at least one color stop; otherwise null is
                // returned without an error. For example, a linear gradient whose colorStops list
                // is empty becomes null. Types outside these three pass through unchanged.
                if (colorOption.type == ColorType.color) {
                    return ((ICssColorOption)colorOption).color != null ? colorOption : null;
                } else if (colorOption.type == ColorType.linear_gradient) {
                    return ((ILinearGradientOption)colorOption).colorStops.Count > 0 ? colorOption : null;
                } else if (colorOption.type == ColorType.radial_gradient) {
                    return ((IRadialGradientOption)colorOption).colorStops.Count > 0 ? colorOption : null;
                } else {
                    return colorOption;
                }
            } else {
                // A failed conversion of an object that has chart_value_local_variable is not
                // reported; it quietly becomes null.
                if (jsonHasProperty(json, "chart_value_local_variable")) {
                    return null;
                }
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                return null;
            }
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


/// <summary>
/// Returns a list on every path, never null, so callers can iterate the result directly.
/// </summary>
public class _ColorStopOptionArrayConverter : _BaseOptionConverter<List<IColorStopOption>> {

    public _ColorStopOptionArrayConverter(bool strictMode) : base(strictMode) {
    }

    override public List<IColorStopOption> _fromJson(JsonElement json, IJsonDeserializerContext context) {
        List<IColorStopOption> list = new List<IColorStopOption>(); ;
        // Default input gives an empty list.
        if (jsonIsDefaultValue(json)) {
            return list;
        }

        List<JsonElement> jsonArray = null;
        if (jsonIsArray(json)) {
            jsonArray = jsonToArray(json);
        } else if (jsonIsObject(json)) {
            // A single object is wrapped as a one-element array, so an object with a color and an
            // array holding that same object give the same result.
            jsonArray = new List<JsonElement> { json };
        }

        if (jsonArray != null) {
            // One element converter is built per call with this converter's strict flag and reused
            // for every entry.
            var converter = new _ColorStopOptionConverter(_strictMode);
            foreach (JsonElement jsonElement in jsonArray) {
                IColorStopOption colorStop = converter._fromJson(jsonElement, context);
                // Entries that convert to null are dropped, so the list can be shorter than the
                // JSON array; for example, three entries where one lacks a color give two stops in
                // non-strict mode.
                if (colorStop != null) {
                    list.push(colorStop);
                }
            }
            return list;
        } else {
            // Any other kind of element is reported, and an empty list is returned.
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return list;
        }
    }
}


/// <summary>
/// Converts one color stop from a string shorthand or from an object with a color property, and
/// returns a stop only when it ends up with a color.
/// </summary>
public class _ColorStopOptionConverter : _BaseOptionConverter<IColorStopOption> {

    public _ColorStopOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        if (jsonIsString(json)) {
            IColorStopOption colorStopOption = _ColorOptionConverterUtility._toColorStopOptionFromString(_getString(json), context);
            // An unparseable string is reported, and the null result is still returned.
            if (colorStopOption == null) {
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            }
            return colorStopOption;
        } else if (jsonIsObject(json)) {
            // Without a color key the stop cannot be used: strict mode throws an OptionError
            // naming the property, and otherwise the stop is skipped by returning null.
            if (!jsonHasProperty(json, "color")) {
                if (_isStrictMode(context)) {
                    throw new OptionError(ErrorCode.OptionConverter_Undefined_Property, "color");
                } else {
                    return null;
                }
            }
            // The object is filled into a new _ColorStopOption built with the context's strict
            // flag; if the color property was present but converted to null, the stop is
            // discarded.
            IColorStopOption colorstop = _OptionConverterHelper._fromJson<_ColorStopOption>(new _ColorStopOption(null, context._strictMode), json, context);
            if (colorstop.color != null) {
                return colorstop;
            }
            return null;
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


public class _AnimationOptionConverter : _BaseOptionConverter<IAnimationOption> {

    public _AnimationOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IAnimationOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsBoolean(json)) {
            // False gives a freshly constructed _AnimationOption while true gives null, so only an
            // explicit false or an object produces a result.
            return jsonIsFalse(json) ? new _AnimationOption(null, context._strictMode) : null;
        } else if (jsonIsObject(json)) {
            return _OptionConverterHelper._fromJson<_AnimationOption>(new _AnimationOption(null, context._strictMode), json, context);
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


public class _AxisUnitOptionConverter : _BaseOptionConverter<IAxisUnitOption> {

    public _AxisUnitOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IAxisUnitOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        // modifiers stays null on every path and is only passed as the first constructor argument.
        JsonElement? modifiers = null;

        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsNumber(json)) {
            var val = _getNumber(json);
            // A bare number is a unit value and must be a positive real: 5 gives a unit with value
            // 5 and dateMode null, while 0, -2 or NaN are reported with the zero-or-negative axis
            // value code and give null.
            if (!Functions.isNaN(val)) {
                if (val > 0) {
                    modifiers = null;
                    return new _AxisUnitOption(modifiers, context._strictMode) { value = val, dateMode = null };
                }
            }
            _processError(json, context, ErrorCode.OptionConverter_Zero_Or_Negative_Axis_Value);
            return null;
        } else if (jsonIsObject(json)) {
            modifiers = null;
            // Objects are filled field by field into a new _AxisUnitOption.
            return _OptionConverterHelper._fromJson<_AxisUnitOption>(new _AxisUnitOption(modifiers, context._strictMode), json, context);
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


public class _BinOptionConverter : _BaseOptionConverter<IBinOption> {

    public _BinOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IBinOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsBoolean(json)) {
            // Same boolean rule as animation: false yields a new _BinOption and true yields null.
            return jsonIsFalse(json) ? new _BinOption(null, context._strictMode) : null;
        } else if (jsonIsObject(json)) {
            return _OptionConverterHelper._fromJson<_BinOption>(new _BinOption(null, context._strictMode), json, context);
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


/// <summary>
/// Reads border radii written in the style of the CSS border-radius shorthand, as a number, or as
/// an object, and produces separate horizontal and vertical radius values.
/// </summary>
public class _BorderRadiusOptionConverter : _BaseOptionConverter<IBorderRadiusOption> {

    public _BorderRadiusOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IBorderRadiusOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        JsonElement? modifiers = null;

        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsString(json)) {
            // The part before a slash is the horizontal radius list and the part after it the
            // vertical one. More than two slash parts is reported, then splice(2) keeps only the
            // first two and parsing goes on, so 1px/2px/3px is handled as 1px/2px.
            var json_array = _getString(json).split("/");
            if (json_array.Count > 2) {
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                json_array.splice(2);
            }
            if (json_array.Count == 1) {
                var _json = json_array.get(0);
                // More than four space-separated sizes is reported but does not stop parsing.
                if (_json.split(" ").Count > 4) {
                    _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                }
                modifiers = null;
                var res = new _BorderRadiusOption(modifiers, context._strictMode);
                // Without a slash the same text feeds both radii and is parsed twice, once for
                // each radius; an empty string leaves both radii unset.
                List<IValueOption> sizes = _isNullOrEmptyString(_json) ? null : _BorderRadiusOptionExtension._parseString(_json);
                List<IValueOption> other = _isNullOrEmptyString(_json) ? null : _BorderRadiusOptionExtension._parseString(_json);
                // Each null entry is reported and the others receive the source element through
                // _setOption; building the corner set goes on either way.
                if (sizes != null) {
                    foreach (IValueOption v in sizes) {
                        if (v == null) {
                            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                        } else {
                            ((_ValueOption)v)._setOption(json);
                        }
                    }
                    modifiers = null;
                    var hhh = new _BorderRadiusValueOption(modifiers, context._strictMode);
                    // List positions 0 to 3 map to top-left, top-right, bottom-left and
                    // bottom-right in that order.
                    hhh.topLeft = sizes.get(0);
                    hhh.topRight = sizes.get(1);
                    hhh.bottomLeft = sizes.get(2);
                    hhh.bottomRight = sizes.get(3);

                    res.horizontalRadius = hhh;
                }
                if (other != null) {
                    foreach (IValueOption v in other) {
                        if (v == null) {
                            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                        } else {
                            ((_ValueOption)v)._setOption(json);
                        }
                    }
                    modifiers = null;
                    var vvv = new _BorderRadiusValueOption(modifiers, context._strictMode);
                    vvv.topLeft = other.get(0);
                    vvv.topRight = other.get(1);
                    vvv.bottomLeft = other.get(2);
                    vvv.bottomRight = other.get(3);

                    res.verticalRadius = vvv;
                }

                return res;
            } else if (json_array.Count == 2) {
                // For 4px 8px/2px the left side 4px 8px becomes the horizontal radius and 2px the
                // vertical one; an empty side leaves that radius unset.
                var json_left = json_array.get(0);
                var json_right = json_array.get(1);
                // Too many sizes on either side is reported, and parsing continues.
                if (json_left.split(" ").Count > 4 || json_right.split(" ").Count > 4) {
                    _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                }
                modifiers = null;
                var res = new _BorderRadiusOption(modifiers, context._strictMode);
                List<IValueOption> horizontal = _isNullOrEmptyString(json_left) ? null : _BorderRadiusOptionExtension._parseString(json_left);
                List<IValueOption> vertical = _isNullOrEmptyString(json_right) ? null : _BorderRadiusOptionExtension._parseString(json_right);
                if (horizontal != null) {
                    foreach (IValueOption v in horizontal) {
                        if (v == null) {
                            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                        } else {
                            ((_ValueOption)v)._setOption(json);
                        }
                    }
                    modifiers = null;
                    var hhh = new _BorderRadiusValueOption(modifiers, context._strictMode);
                    hhh.topLeft = horizontal.get(0);
                    hhh.topRight = horizontal.get(1);
                    hhh.bottomLeft = horizontal.get(2);
                    hhh.bottomRight = horizontal.get(3);

                    res.horizontalRadius = hhh;
                }
                if (vertical != null) {
                    foreach (IValueOption v in vertical) {
                        if (v == null) {
                            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                        } else {
                            ((_ValueOption)v)._setOption(json);
                        }
                    }
                    modifiers = null;
                    var vvv = new _BorderRadiusValueOption(modifiers, context._strictMode);
                    vvv.topLeft = vertical.get(0);
                    vvv.topRight = vertical.get(1);
                    vvv.bottomLeft = vertical.get(2);
                    vvv.bottomRight = vertical.get(3);

                    res.verticalRadius = vvv;
                }

                return res;
            } else {
                // Any other part count is reported and yields null.
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                return null;
            }
        } else if (jsonIsNumber(json)) {
            // A number sets both radii, each from its own _parseNumber call with the context.
            var val = _getNumber(json);
            modifiers = null;
            return new _BorderRadiusOption(modifiers, context._strictMode) {
                horizontalRadius = _BorderRadiusOptionExtension._parseNumber(val, context),
                verticalRadius = _BorderRadiusOptionExtension._parseNumber(val, context)
            };
        } else if (jsonIsObject(json)) {
            modifiers = null;
            return _OptionConverterHelper._fromJson<_BorderRadiusOption>(new _BorderRadiusOption(modifiers, context._strictMode), json, context);
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}


/// <summary>
/// Converts one set of four corner radii from a space-separated string, a number or an object.
/// </summary>
public class _BorderRadiusValueOptionConverter : _BaseOptionConverter<IBorderRadiusValueOption> {

    public _BorderRadiusValueOptionConverter(bool strictMode) : base(strictMode) {
    }

    override public IBorderRadiusValueOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
        if (jsonIsDefaultValue(json)) {
            return null;
        }

        if (jsonIsString(json)) {
            string _json = _getString(json);
            // An empty string means no value and returns null without an error.
            if (_isNullOrEmptyString(_json)) {
                return null;
            }
            if (_json.split(" ").Count > 4) {
                _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            }

            // Null entries from the parser are reported and the rest get the source element, but
            // the option is still built from positions 0 to 3.
            List<IValueOption> sizes = _BorderRadiusOptionExtension._parseString(_json);
            foreach (IValueOption v in sizes) {
                if (v == null) {
                    _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
                } else {
                    ((_ValueOption)v)._setOption(json);
                }
            }
            JsonElement? modifiers = null;
            return new _BorderRadiusValueOption(modifiers, context._strictMode) {
                topLeft = sizes.get(0),
                topRight = sizes.get(1),
                bottomLeft = sizes.get(2),
                bottomRight = sizes.get(3)
            };
        } else if (jsonIsNumber(json)) {
            // A number goes to _parseNumber, whose result is returned directly as the corner set.
            return _BorderRadiusOptionExtension._parseNumber(_getNumber(json), context);
        } else if (jsonIsObject(json)) {
            JsonElement? modifiers = null;
            return _OptionConverterHelper._fromJson<_BorderRadiusValueOption>(new _BorderRadiusValueOption(modifiers, context._strictMode), json, context);
        } else {
            _processError(json, context, ErrorCode.OptionConverter_Deserialize_Error);
            return null;
        }
    }
}

}
