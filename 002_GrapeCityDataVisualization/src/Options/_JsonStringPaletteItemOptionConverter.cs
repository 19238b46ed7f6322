/*
 * Converts a JSON string into a palette item option of Index type whose color comes from the
 * shared color-string parser. _canConvert runs the base check first. In strict mode it also
 * rejects a non-empty string that the color parser cannot read, and reports UnexpectedValue.
 * _fromJson repeats the parse and builds the item. The schema description comes from a string
 * color converter built with the same strict mode.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPaletteItemOptionConverter : _JsonDeserializerConverter<IPaletteItemOption>, IWithJsonSchemaDescription
  {
    public _JsonStringPaletteItemOptionConverter(bool strictMode) : base(strictMode)
    {
    }

    /** @override */
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      if (base._canConvert(json, context))
      {
        if (!this._isStrictMode(context))
          return true;

        var jsonString = _JsonElementExtension._getString(json);
        // An empty string skips the color check here, because _fromJson swaps it for the "_@_auto"
        // token before parsing.
        if (jsonString != "")
        {
          if (_ColorOptionConverterUtility._toColorOptionFromString(jsonString, context) == null)
          {
            this._processError(json, context, ErrorCode.UnexpectedValue);
            return false;
          }
        }

        return true;
      }

      return false;
    }

    /** @override */
    public override IPaletteItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      var jsonString = _JsonElementExtension._getString(json);
      if (jsonString == "")
        jsonString = "_@_auto";

      var color = _ColorOptionConverterUtility._toColorOptionFromString(jsonString, context);
      if (color == null)
        return null;

      return new _PaletteItemOption(null, context._strictMode)
      {
        type = PaletteItemType.Index,
        color = color
      };
    }

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      return new _JsonStringColorOptionConverter(this._strictMode)._getJsonSchemaDescription();
    }

  }
}
