/*
 * Base for converters of numeric JSON values. An element qualifies only when it is a number that
 * is not NaN. The schema description is built once, on first request, and then reused.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseJsonNumberConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
  {
    private IJsonSchemaNumberDescription _schemaNumberDescription;

    public _BaseJsonNumberConverter(bool strictMode) :
      base(strictMode)
    {
      _schemaNumberDescription = null;
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      // IsNumber is checked first, so GetDouble runs only on number elements; NaN is then rejected
      // as well.
      return !json.IsNumber() ? false : !Functions.isNaN(json.GetDouble());
    }

    public virtual IJsonSchemaDescription _getJsonSchemaDescription()
    {
      if (_schemaNumberDescription == null)
        _schemaNumberDescription = this._createJsonSchemaDescription();
      return _schemaNumberDescription;
    }

    /// <summary>
    /// Subclasses can override this; the default passes two empty nullable doubles and two false
    /// flags.
    /// </summary>
    protected virtual IJsonSchemaNumberDescription _createJsonSchemaDescription()
    {
      return new _JsonSchemaNumberDescription(new double?(), new double?(), false, false);
    }
  }
}
