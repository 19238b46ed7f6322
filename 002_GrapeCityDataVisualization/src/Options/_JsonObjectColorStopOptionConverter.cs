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

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context) {
      if (base._canConvert(json, context)) {
        JsonElement? optionJson = null;
        _OptionDeserializer._deserialize<_ColorStopOption>(new _ColorStopOption(optionJson, context._strictMode), json, context);
        return true;
      }
      return false;
    }

    public override IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context) {
      if (!json.hasProperty("color"))
        return null;

      JsonElement? optionJson = null;
      _ColorStopOption option = new _ColorStopOption(optionJson, context._strictMode);
      _OptionDeserializer._deserialize<_ColorStopOption>(option, json, context);
      if (option.color != null && json.getProperty("color").isNotNull())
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
