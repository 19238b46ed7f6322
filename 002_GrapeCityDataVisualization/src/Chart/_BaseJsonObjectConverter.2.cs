/*
 * Base for converters of JSON objects: any object element qualifies. Subclasses must supply the
 * schema description, which is created on first request and cached.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonObjectConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
  {
    private IJsonSchemaDescription _schemaDescription;

    public _BaseJsonObjectConverter(bool strictMode) :
      base(strictMode)
    {
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      return json.IsObject();
    }

    protected abstract IJsonSchemaDescription _createJsonSchemaDescription();

    public IJsonSchemaDescription _getJsonSchemaDescription()
    {
      // A null result from the factory is not kept, so the factory is asked again on the next
      // call.
      if (_schemaDescription == null)
        _schemaDescription = _createJsonSchemaDescription();
      return _schemaDescription;
    }
  }
}
