/*
 * Splits a JSON string of pixel-or-star values into a list through the base array converter. Each
 * part, and the schema description, uses a pixel/star item converter that accepts empty strings;
 * acceptNullItem defaults to false.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringPixelStarValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
  {
      public _JsonStringPixelStarValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false)
          : base(strictMode, acceptNullItem)
      {
      }

      /** @override */
      protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
      {
        return new _JsonStringPixelStarValueOptionConverter(this._strictMode, true);
      }

      /** @override */
      protected override IJsonSchemaDescription _createJsonSchemaDescription()
      {
        return new _JsonStringPixelStarValueOptionConverter(this._strictMode, true)._getJsonSchemaDescription();
      }
  }
}
