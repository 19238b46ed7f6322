/*
 * Converts a JSON object into a color stop by filling a fresh _ColorStopOption through
 * JsonOption.to. It yields null unless the object carries a non-null color.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{

  /// @internal
  /// @~english
  /// @brief Buid-in JsonDeserializerConverter class to convert json element to ColorStop.
  public class _JsonObjectColorStopOptionConverter : _BaseJsonObjectConverter<IColorStopOption>
  {
    public _JsonObjectColorStopOptionConverter(bool strictMode) : base(strictMode) {
    }

    /// <summary>
    /// The object is loaded into a throwaway option only for whatever JsonOption.to does with the
    /// context. That option is then discarded, so this returns true whenever the base check passes.
    /// </summary>
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context) {
      if (base._canConvert(json, context)) {
        JsonElement? optionJson = null;
        JsonOption.to(new _ColorStopOption(optionJson, context._strictMode), json, context);
        return true;
      }
      return false;
    }

    public override IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
      if (!_JsonElementExtension._hasProperty(json, "color"))
        return null;

      JsonElement? optionJson = null;
      _ColorStopOption option = new _ColorStopOption(optionJson, context._strictMode);
      JsonOption.to(option, json, context);
      // Both the populated color and the raw property are checked, so {"color": null} yields null
      // even though the key is present.
      if (option.color != null && !_JsonElementExtension._isNull(_JsonElementExtension._getProperty(json, "color")))
      {
        return option;
      }
      return null;
    }

    protected override IJsonSchemaDescription _createJsonSchemaDescription() {
      return new _JsonSchemaRefDescription("ColorStopOption");
    }
  }
}
