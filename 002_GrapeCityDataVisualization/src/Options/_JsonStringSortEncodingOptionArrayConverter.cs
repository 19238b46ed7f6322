/*
 * Splits a JSON string into a list of sort encoding options through the base array converter. Each
 * part, and the schema description, goes to a sort encoding converter with the same strict mode;
 * acceptNullItem defaults to false.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringSortEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<ISortEncodingOption>
  {
    public _JsonStringSortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false)
      : base(strictMode, acceptNullItem)
    {
    }

    /** @override */
    protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonStringItemConverter()
    {
      return new _JsonStringSortEncodingOptionConverter(this._strictMode);
    }

    /** @override */
    protected override IJsonSchemaDescription _createJsonSchemaDescription()
    {
      return new _JsonStringSortEncodingOptionConverter(this._strictMode)._getJsonSchemaDescription();
    }
  }
}
