/*
 * Creates value options (star, pixel, percentage) and parses them from numbers and from strings
 * with unit suffixes. It also holds clone makers that copy several option kinds, and a JSON
 * converter for a fixed set of option types. Every string parser goes through _parseValueWithUnit,
 * which reads a leading number and requires the rest of the string to equal a given unit; parsers
 * try "px", then "%", then a bare number, depending on which forms they accept. Each clone maker
 * first lets the source clone itself through ICloneable, otherwise builds a new concrete option
 * with the same strict mode and raw JSON and copies members, cloning nested style and color
 * options through other clone makers. Each maker and the converter are exposed as a static
 * readonly instance.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionExtension
    {
        /*Star.*/
        public static GrapeCity.DataVisualization.Options.IValueOption _starValueOption(double value, JsonElement? valueJson)
        {
            // The raw JSON is attached first and type and value are assigned afterwards, so the
            // explicit Star type and the given number are the last values written to the returned
            // option.
            GrapeCity.DataVisualization.Options._ValueOption ee = new GrapeCity.DataVisualization.Options._ValueOption(default(JsonElement?), default(bool?)); ee._setOption(valueJson); ee.type = GrapeCity.DataVisualization.Options.ValueOptionType.Star; ee.value = value; return ee;
        }

        public static GrapeCity.DataVisualization.Options.IValueOption _pixelValueOption(double value, JsonElement? valueJson)
        {
            GrapeCity.DataVisualization.Options._ValueOption ee = new GrapeCity.DataVisualization.Options._ValueOption(default(JsonElement?), default(bool?)); ee._setOption(valueJson); ee.type = GrapeCity.DataVisualization.Options.ValueOptionType.Pixel; ee.value = value; return ee;
        }

        public static GrapeCity.DataVisualization.Options.IValueOption _percentageValueOption(double value, JsonElement? valueJson)
        {
            GrapeCity.DataVisualization.Options._ValueOption ee = new GrapeCity.DataVisualization.Options._ValueOption(default(JsonElement?), default(bool?)); ee._setOption(valueJson); ee.type = GrapeCity.DataVisualization.Options.ValueOptionType.Percentage; ee.value = value; return ee;
        }

        /// <summary>
        /// Returns the number at the start of str only when the remaining text equals unit exactly,
        /// else NaN. Input is trimmed and lowercased first, so " 12.5PX " with unit "px" gives
        /// 12.5, while "12 px" gives NaN because the remainder " px" has a leading space.
        /// </summary>
        public static double _parseValueWithUnit(string str, string unit)
        {
            str = StringExtension.toLowerCase(StringExtension.trim(str));
            // The pattern needs at least one digit before any decimal point, so ".5px" and "5.px"
            // do not match; a leading sign is optional and is part of the match.
            RegExp re = new RegExp("^[+-]?(\\d+(\\.\\d+)?)", "");
            RegExpArray arr = StringExtension.match(str, re);
            // Slicing at the length of the whole match leaves the suffix; with unit "" this
            // accepts only a string that is nothing but the number, such as "-3" or "0.25".
            if (arr != null && StringExtension.slice(str, Convert.ToDouble((ArrayExtension.get(arr, 0)).Length)) == unit)
            {
                // The whole match, sign included, is parsed, so "-3%" yields -3.
                return Functions.parseFloat(ArrayExtension.get(arr, 0));
            }
            return ((Double.NaN));
        }

        /// <summary>
        /// Decides whether a plain number is a percentage fraction or a pixel count. A number
        /// inside the range is a percentage and one outside is pixels; a null bound leaves that
        /// side open, and leftClose or rightClose say whether a number equal to the bound counts as
        /// inside. With bounds 0 and 1 and both closed, 0.5 and 1 become percentages and 20 becomes
        /// 20 pixels; with rightClose false, 1 becomes 1 pixel. NaN gives null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.IValueOption _parseNumberPixelPercentageValueOption(double num, JsonElement? numJson, double? minPercentage, double? maxPercentage, bool leftClose, bool rightClose)
        {
            if (Functions.isNaN(num))
            {
                return null;
            }
            if (minPercentage.HasValue)
            {
                if (num < (double)minPercentage.Value)
                {
                    return _pixelValueOption(num, numJson);
                }
                if (!leftClose && num == (double)minPercentage.Value)
                {
                    return _pixelValueOption(num, numJson);
                }
            }
            if (maxPercentage.HasValue)
            {
                if (num > (double)maxPercentage.Value)
                {
                    return _pixelValueOption(num, numJson);
                }
                if (!rightClose && num == (double)maxPercentage.Value)
                {
                    return _pixelValueOption(num, numJson);
                }
            }
            // The number is kept as given, not divided by 100, so 0.5 here means half.
            return _percentageValueOption(num, numJson);
        }

        /// <summary>
        /// Order of attempts: an explicit "px" suffix, then an explicit "%" suffix, then a bare
        /// number decided by the range rule. Text in none of these forms gives null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.IValueOption _parseStringPixelPercentageValueOption(string str, JsonElement? strJson, double? minPercentage, double? maxPercentage, bool leftClose, bool rightClose)
        {
            double pixelNum = _parseValueWithUnit(str, "px");
            if (!Functions.isNaN(pixelNum))
            {
                return _pixelValueOption(pixelNum, strJson);
            }
            double percentageNum = _parseValueWithUnit(str, "%");
            if (!Functions.isNaN(percentageNum))
            {
                // A percent string is turned into a fraction, so "50%" becomes 0.5, which matches
                // the scale the range rule uses for bare numbers.
                return _percentageValueOption(percentageNum / 100, strJson);
            }
            double num = _parseValueWithUnit(str, "");
            if (!Functions.isNaN(num))
            {
                return _parseNumberPixelPercentageValueOption(num, strJson, minPercentage, maxPercentage, leftClose, rightClose);
            }
            return null;
        }

        /// <summary>
        /// Accepts only strings with an explicit "px" or "%" suffix; a bare number such as "12"
        /// gives null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.IValueOption _parseStringWithUnitPixelPercentageValueOption(string str, JsonElement? strJson)
        {
            double pixelNum = _parseValueWithUnit(str, "px");
            if (!Functions.isNaN(pixelNum))
            {
                return _pixelValueOption(pixelNum, strJson);
            }
            double percentageNum = _parseValueWithUnit(str, "%");
            if (!Functions.isNaN(percentageNum))
            {
                return _percentageValueOption(percentageNum / 100, strJson);
            }
            return ((null));
        }

        /// <summary>
        /// A bare number is taken as pixels, so "12" and "12px" both give 12 pixels; a "%" string
        /// gives null.
        /// </summary>
        public static GrapeCity.DataVisualization.Options.IValueOption _parseStringPixelValueOption(string str, JsonElement? strJson)
        {
            double pixelNum = _parseValueWithUnit(str, "px");
            if (!Functions.isNaN(pixelNum))
            {
                return _pixelValueOption(pixelNum, strJson);
            }
            double num = _parseValueWithUnit(str, "");
            if (!Functions.isNaN(num))
            {
                return _pixelValueOption(num, strJson);
            }
            return null;
        }

        /// <summary>
        /// "50%" becomes the fraction 0.5, but a bare "50" is kept as 50 without dividing, so a
        /// bare number is expected to already be a fraction such as "0.5".
        /// </summary>
        public static GrapeCity.DataVisualization.Options.IValueOption _parseStringPercentageValueOption(string str, JsonElement? strJson)
        {
            double percentageNum = _parseValueWithUnit(str, "%");
            if (!Functions.isNaN(percentageNum))
            {
                return _percentageValueOption(percentageNum / 100, strJson);
            }
            double num = _parseValueWithUnit(str, "");
            if (!Functions.isNaN(num))
            {
                return _percentageValueOption(num, strJson);
            }
            return null;
        }
    }

    public class _FormatOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IFormatOption>
    {
        public GrapeCity.DataVisualization.Options.IFormatOption _cloneOf(GrapeCity.DataVisualization.Options.IFormatOption other)
        {
            // If the source can clone itself, its own clone() is used and none of the member
            // copying below runs.
            if (other is ICloneable<GrapeCity.DataVisualization.Options.IFormatOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.IFormatOption>)((object)other)).clone();
            }
            // Strict mode is carried over only when the source implements IOptionStrictMode,
            // otherwise null is passed. Raw JSON, type and value are then assigned directly, not
            // cloned.
            GrapeCity.DataVisualization.Options._FormatOption result = new GrapeCity.DataVisualization.Options._FormatOption(default(JsonElement?), ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null))); result._setOption(other.option()); result.type = other.type; result.value = other.value; return result;
        }

        public static readonly _FormatOptionCloneMarker _formatOptionCloneMarker = new _FormatOptionCloneMarker();
    }

    public class _PlotConfigTextOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IPlotConfigTextOption>
    {
        public GrapeCity.DataVisualization.Options.IPlotConfigTextOption _cloneOf(GrapeCity.DataVisualization.Options.IPlotConfigTextOption other)
        {
            if (other is ICloneable<GrapeCity.DataVisualization.Options.IPlotConfigTextOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.IPlotConfigTextOption>)((object)other)).clone();
            }
            // The constructor gets no JSON; the source's raw JSON is attached by _setOption after
            // the members are copied.
            System.Nullable<System.Text.Json.JsonElement> mergedJson = default;
            GrapeCity.DataVisualization.Options._PlotConfigTextOption result = new GrapeCity.DataVisualization.Options._PlotConfigTextOption(mergedJson, ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null)));
            _copy(other, result); result._setOption(other.option()); return result;
        }

        /// <summary>
        /// Copies members from one text option into another. The shared data label members go
        /// through the data label clone maker first, then the text-specific members are assigned
        /// directly. Only connectingLineStyle is cloned, and a null stays null.
        /// </summary>
        public void _copy(GrapeCity.DataVisualization.Options.IPlotConfigTextOption from, GrapeCity.DataVisualization.Options.IPlotConfigTextOption to)
        {
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(from, to);
            to.position = from.position;
            to.offset = from.offset;
            to.angle = from.angle;
            to.placement = from.placement;
            to.maxWidth = from.maxWidth;
            to.linePosition = from.linePosition;
            // The style is cloned so the copy and the source do not share one style object.
            to.connectingLineStyle = ((from.connectingLineStyle == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(from.connectingLineStyle));
        }

        public static readonly _PlotConfigTextOptionCloneMarker _plotConfigTextOptionCloneMarker = new _PlotConfigTextOptionCloneMarker();
    }

    public class _PlotConfigTooltipOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption>
    {
        public GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption _cloneOf(GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption other)
        {
            if (other is ICloneable<GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.IPlotConfigTooltipOption>)((object)other)).clone();
            }
            // Scope and template are assigned directly, while style and textStyle are cloned
            // through their own clone makers; a null nested option stays null.
            GrapeCity.DataVisualization.Options._PlotConfigTooltipOption result = new GrapeCity.DataVisualization.Options._PlotConfigTooltipOption(default(JsonElement?), ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null))); result._setOption(other.option()); result.scope = other.scope; result.template = other.template; result.style = ((other.style == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.style)); result.textStyle = ((other.textStyle == null) ? null : _TextStyleOptionCloneMarker._textStyleOptionCloneMarker._cloneOf(other.textStyle)); return result;
        }

        public static readonly _PlotConfigTooltipOptionCloneMarker _plotConfigTooltipOptionCloneMarker = new _PlotConfigTooltipOptionCloneMarker();
    }

    public class _QuadrangleStyleOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.IQuadrangleStyleOption>
    {
        public GrapeCity.DataVisualization.Options.IQuadrangleStyleOption _cloneOf(GrapeCity.DataVisualization.Options.IQuadrangleStyleOption other)
        {
            if (other is ICloneable<GrapeCity.DataVisualization.Options.IQuadrangleStyleOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.IQuadrangleStyleOption>)((object)other)).clone();
            }
            // Opacities, strokeWidth and strokeDasharray are assigned directly. Stroke and fill
            // are cloned through the color clone maker and the four borders through the style
            // clone maker; each null nested option stays null.
            GrapeCity.DataVisualization.Options._QuadrangleStyleOption result = new GrapeCity.DataVisualization.Options._QuadrangleStyleOption(default(JsonElement?), ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null))); result._setOption(other.option()); result.fillOpacity = other.fillOpacity; result.strokeOpacity = other.strokeOpacity; result.stroke = ((other.stroke == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke)); result.strokeWidth = other.strokeWidth; result.strokeDasharray = other.strokeDasharray; result.fill = ((other.fill == null) ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.fill)); result.leftBorder = ((other.leftBorder == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.leftBorder)); result.topBorder = ((other.topBorder == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.topBorder)); result.rightBorder = ((other.rightBorder == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.rightBorder)); result.bottomBorder = ((other.bottomBorder == null) ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(other.bottomBorder)); return result;
        }

        public static readonly _QuadrangleStyleOptionCloneMarker _quadrangleStyleOptionCloneMarker = new _QuadrangleStyleOptionCloneMarker();
    }

    public class _DefaultOptionJsonSerializerConverter : _BaseJsonSerializerConverter
    {
        public override bool _canConvert(object value)
        {
            // Only options whose runtime type name is exactly one of the five listed names are
            // handled. Any other option type, including one derived from these with a different
            // name, is rejected, and non-options always are.
            if (value is GrapeCity.DataVisualization.Options.IOption)
            {
                string name = TypeScript.Meta.Instance.ReflectionObject.getTypeName(value);
                return name == "GrapeCity_DataVisualization_Options__OptionBase" || name == "GrapeCity_DataVisualization_Options__NumberFormatOption" || name == "GrapeCity_DataVisualization_Options__DateTimeFormatOption" || name == "GrapeCity_DataVisualization_Options__ObjectFormatOption" || name == "GrapeCity_DataVisualization_Options__StringFormatOption";
            }
            return false;
        }

        public override void _writeJson(IJsonWriter jsonWriter, object value, IJsonSerializerContext context)
        {
            // Expects a value that _canConvert accepted. The as-cast gives null for anything that
            // is not an IOption.
            GrapeCity.DataVisualization.Options.IOption option = value as GrapeCity.DataVisualization.Options.IOption; System.Nullable<System.Text.Json.JsonElement> json = option.option();
            // When the option holds raw JSON, that JSON is written as it is and the object's
            // members are not written, so later changes to members do not appear in the output.
            if (json.HasValue)
            {
                jsonWriter._writeValue(json);
                return;
            }
            _writeObjectMembers(jsonWriter, option, context);
        }

        public static readonly _DefaultOptionJsonSerializerConverter _defaultConverter = new _DefaultOptionJsonSerializerConverter();
    }

    public class _SeriesStyleOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.ISeriesStyleOption>
    {
        public GrapeCity.DataVisualization.Options.ISeriesStyleOption _cloneOf(GrapeCity.DataVisualization.Options.ISeriesStyleOption other)
        {
            if (other is ICloneable<GrapeCity.DataVisualization.Options.ISeriesStyleOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.ISeriesStyleOption>)((object)other)).clone();
            }
            System.Nullable<System.Text.Json.JsonElement> mergedJson = default;
            // As with the text option, the constructor gets no JSON and the source's raw JSON is
            // attached with _setOption afterwards.
            GrapeCity.DataVisualization.Options._SeriesStyleOption result = new GrapeCity.DataVisualization.Options._SeriesStyleOption(mergedJson, ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null)));
            // valueField, symbols and key are assigned directly. The data point style members are
            // then copied into the result by _copyToInternal, after the raw JSON has been
            // attached.
            result.valueField = other.valueField; result._setOption(other.option()); result.symbols = other.symbols; result.key = other.key; _DataPointStyleOptionCloneMaker._dataPointStyleOptionCloneMaker._copyToInternal(other, result); return result;
        }

        public static readonly _SeriesStyleOptionCloneMarker _seriesStyleOptionCloneMarker = new _SeriesStyleOptionCloneMarker();
    }

    public class _TextDecorationOptionCloneMarker : ICloneMaker<GrapeCity.DataVisualization.Options.ITextDecorationOption>
    {
        public GrapeCity.DataVisualization.Options.ITextDecorationOption _cloneOf(GrapeCity.DataVisualization.Options.ITextDecorationOption other)
        {
            if (other is ICloneable<GrapeCity.DataVisualization.Options.ITextDecorationOption>)
            {
                return ((ICloneable<GrapeCity.DataVisualization.Options.ITextDecorationOption>)((object)other)).clone();
            }
            // The three decoration members are assigned directly along with the raw JSON, and no
            // nested option is cloned here.
            GrapeCity.DataVisualization.Options._TextDecorationOption result = new GrapeCity.DataVisualization.Options._TextDecorationOption(default(JsonElement?), ((other is IOptionStrictMode) ? ((IOptionStrictMode)((object)other))._strictMode : ((bool?)null))); result._setOption(other.option()); result.overline = other.overline; result.lineThrough = other.lineThrough; result.underline = other.underline; return result;
        }

        public static readonly _TextDecorationOptionCloneMarker _textDecorationOptionCloneMarker = new _TextDecorationOptionCloneMarker();
    }
}
