/*
 * Deserializes an array of color stops whose items must be JSON objects, each converted by
 * _JsonObjectColorStopOptionConverter with this converter's strict mode. Unlike the
 * object-or-string array converter, null items are not accepted by default.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Options
{
  /// @internal
  /// @~english
  /// @brief Buid-in JsonDeserializerConverter class to convert json element to array of IColorStop.
  public class _JsonObjectColorStopOptionArrayConverter : _BaseJsonOptionArrayConverter<IColorStopOption>
  {
    public _JsonObjectColorStopOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem) {
    }

    protected override IJsonDeserializerConverter<IColorStopOption> _createJsonObjectItemConverter() {
      return new _JsonObjectColorStopOptionConverter(_strictMode);
    }

    /// <summary>
    /// The schema reported is the item's schema reference itself, not wrapped in an array
    /// description.
    /// </summary>
    protected override IJsonSchemaDescription _createJsonSchemaDescription() {
      _JsonObjectColorStopOptionConverter colorStopConverter = new _JsonObjectColorStopOptionConverter(_strictMode);
      return colorStopConverter._getJsonSchemaDescription();
    }
  }
}
