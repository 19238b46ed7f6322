/*
 * Converts a JSON string into a star or pixel value option. _canConvert lets the literal "auto"
 * through before the base check. _createValueOption tries the "_@_auto" unit first, then "px",
 * then a bare number, and returns the first parse that is not NaN.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPixelStarValueOptionConverter : _BaseJsonStringValueOptionConverter
  {
    public _JsonStringPixelStarValueOptionConverter(bool strictMode, bool acceptEmptyString = true)
      : base(strictMode, "", acceptEmptyString)
    {
    }

    /** @override */
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (_JsonElementExtension._isString(json))
      {
        if (_JsonElementExtension._getString(json) == "auto")
          return true;
      }

      return base._canConvert(json, context);
    }

    /** @override */
    protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
    {
      var jsonString = _JsonElementExtension._getString(json);

      // "auto" is rewritten to the "_@_auto" token so that the first parse below can read it as a
      // star value.
      if (jsonString == "auto")
      {
        jsonString = "_@_auto";
      }

      double starValue = _ValueOptionExtension._parseValueWithUnit(jsonString, "_@_auto");
      if (!Functions.isNaN(starValue))
      {
        return _ValueOptionExtension._starValueOption(starValue, json);
      }

      double pixelValue = _ValueOptionExtension._parseValueWithUnit(jsonString, "px");
      if (!Functions.isNaN(pixelValue))
      {
        return _ValueOptionExtension._pixelValueOption(pixelValue, json);
      }

      // A unitless number is read as pixels. If all three parses give NaN, the result is null.
      double value = _ValueOptionExtension._parseValueWithUnit(jsonString, "");
      if (!Functions.isNaN(value))
      {
        return _ValueOptionExtension._pixelValueOption(value, json);
      }

      return null;
    }
  }
}
