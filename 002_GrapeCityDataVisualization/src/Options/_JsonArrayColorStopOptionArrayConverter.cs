/*
 * Deserializes a JSON array of color stops by giving the base array converter two item converters,
 * one for object items and one for string items, both using this converter's strict mode. Null
 * items are accepted by default during the base conversion and then dropped from the final list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Options
{
  /// @internal
  /// @~english
  /// @brief Buid-in JsonDeserializerConverter class to convert json element to array of IColorStop.
  public class _JsonArrayColorStopOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IColorStopOption>
  {
    public _JsonArrayColorStopOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) {
    }

    protected override IJsonDeserializerConverter<IColorStopOption> _createJsonObjectItemConverter() {
      return new _JsonObjectColorStopOptionConverter(_strictMode);
    }
    
    protected override IJsonDeserializerConverter<IColorStopOption> _createJsonStringItemConverter() {
      return new _JsonStringColorStopOptionConverter(_strictMode, null, false);
    }

    /// <summary>
    /// The schema lists both item forms, object first and string second. It builds fresh converters
    /// with the same arguments as the item converters.
    /// </summary>
    protected override IJsonSchemaDescription _createJsonSchemaDescription() {
      List<IJsonSchemaDescription> arrayDescriptions = new List<IJsonSchemaDescription>();
      ArrayExtension.push(arrayDescriptions, new _JsonObjectColorStopOptionConverter(_strictMode)._getJsonSchemaDescription());
      ArrayExtension.push(arrayDescriptions, new _JsonStringColorStopOptionConverter(_strictMode, null, false)._getJsonSchemaDescription());
      return new _JsonSchemaArrayDescription(arrayDescriptions, null, null);
    }

    /// <summary>
    /// Any null entry in the base result is removed, so a base result of [stop, null, stop] becomes
    /// a two-element list.
    /// </summary>
    public override List<IColorStopOption> _fromJson(JsonElement json, IJsonDeserializerContext context) {
      List<IColorStopOption> result = base._fromJson(json, context);
      return ArrayExtension.filter(result, x => x != null);
    }
  }
}
