/*
 * Parses a comma-separated JSON string into a two-entry list: a percentage offset clamped to
 * between -1 and 1, followed by a pixel offset. _canConvert accepts any string outside strict
 * mode. In strict mode the base pattern check judges non-empty strings, and a null or empty string
 * gives an empty list.
 */
using System;
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPlotConfigOffsetArrayConverter : _BaseJsonStringPatternConverter<List<IValueOption>>
  {
      public _JsonStringPlotConfigOffsetArrayConverter(bool strictMode)
          : base(strictMode, "", true)
      {
      }

      /** @override */
      public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
      {
        if (_JsonElementExtension._isString(json))
        {
          if (_Utility._isNullOrEmptyString(_JsonElementExtension._getString(json)))
            return true;

          if (context._strictMode.HasValue && context._strictMode.Value)
            return base._canConvert(json, context);

          return true;
        }

        return false;
      }

      /** @override */
      public override List<IValueOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
      {

        var values = new List<IValueOption>();
        var jsonString = _JsonElementExtension._getString(json);
        if (_Utility._isNullOrEmptyString(jsonString))
          return values;

        // Only the first two parts are read; any third or later part is ignored.
        var jsonStrings = StringExtension.split(jsonString, ",");

        IValueOption plotConfigOffset = null;

        IValueOption xAxisOffset = null;

        if (jsonStrings.Count >= 1)
        {
          plotConfigOffset = _ValueOptionExtension._parseStringPercentageValueOption(ArrayExtension.get(jsonStrings, 0), null);

          // Clamping applies only when the first part parsed as a percentage. A value above 1
          // becomes 1, and one below -1 becomes -1.
          if (plotConfigOffset != null && plotConfigOffset.type == ValueOptionType.Percentage)
          {
            plotConfigOffset.value = System.Math.Clamp(plotConfigOffset.value, -1, 1);
          }
        }

        if (jsonStrings.Count >= 2)
        {
          xAxisOffset = _ValueOptionExtension._parseStringPixelValueOption(ArrayExtension.get(jsonStrings, 1), null);
        }

        // Both entries are pushed even when null. A string with no comma therefore still yields
        // two entries, the second one null.
        ArrayExtension.push(values, plotConfigOffset);
        ArrayExtension.push(values, xAxisOffset);

        return values;
      }

      /** @override */
      protected override IJsonSchemaDescription _createJsonSchemaDescription()
      {
        return new _JsonSchemaStringPatternDescription("([left|right|center|(^-?([0]?\\d*(\\.\\d+)?|1)%)]),([\\d\\.%-]*)");
      }
  }
}
